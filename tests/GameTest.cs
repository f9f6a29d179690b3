using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the game from its start in the example's scenes, on a save of its own.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string save = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Application.persistentDataPath = save;
		ES2.Reload();
		SystemInfo.graphicsDeviceName = "test device";
	}

	public void Dispose()
	{
		Assert.Empty(Engine.Errors);
		if (Directory.Exists(save)) Directory.Delete(save, true);
	}

	/// <summary>Starts the game as a new process and waits past the loading screen.</summary>
	protected void Launch(float seconds = 8)
	{
		Host.Start(save);
		Host.Wait(seconds);
	}

	/// <summary>A save with a profile, so that the game opens the menu.</summary>
	protected static void Profile(long money, int stars = 0)
	{
		ES2.Save(Settings.cripteazaL(money), "Bani");
		ES2.Save(Settings.cripteaza(stars), "Stars");
	}

	protected static void Tap(string obj, string method, string argument = null) { Assert.Null(Host.Tap(obj, method, argument)); }
	/// <summary>Taps a button that the game has disabled or hidden: the tap reaches nothing.</summary>
	protected static void Refused(string obj, string method) { Assert.EndsWith("the button is disabled", Host.Tap(obj, method)); }
	protected static void Key(KeyCode key) { Assert.Null(Host.Run("key " + key)); }
	protected static void Wait(float seconds) { Host.Wait(seconds); }
	protected static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	protected static string Text(string label) { return Get<UILabel>(label).text; }
	protected static bool Active(string name) { return GameObject.Find(name) != null; }
	protected static long Money { get { return Settings.decripteazaL(ES2.Load<long>("Bani")); } }
	protected static int Stars { get { return Settings.decripteaza(ES2.Load<int>("Stars")); } }

	/// <summary>Opens the dealer from the front screen, as its button does.</summary>
	protected static void OpenDealer()
	{
		Tap("Menu", "openDealer");
		Tap("Dealer", "openDealder");
		Tap("Menu", "escCarDealer");
		Tap("Menu", "closeFront");
	}

	/// <summary>
	/// Buys the cars in the dealer's first slots with stars, the last with money if asked, then
	/// steps back to the front screen.
	/// </summary>
	protected void MenuWithCars(long money = 100000, int stars = 200, int cars = 1, bool lastWithMoney = false)
	{
		Profile(money, stars);
		Launch();
		OpenDealer();
		for (int i = 0; i < cars; i++)
		{
			if (i > 0) Tap("Dealer", "viewNextCar");
			Tap("Dealer", lastWithMoney && i == cars - 1 ? "buyWithMoney" : "buyWithStars");
		}
		Key(KeyCode.Escape);
		Key(KeyCode.Escape);
		Wait(0.5f);
	}

	/// <summary>Opens the garage on the current car, as the front screen's button does.</summary>
	protected static void OpenGarage()
	{
		Tap("Menu", "openGarage");
		Tap("Menu", "escGarage");
		Tap("Menu", "closeFront");
		Tap("Cars", "setCurrentGarageViewCar");
		Wait(0.5f);
	}

	/// <summary>Starts the race of a shown track screen and waits for the race scene.</summary>
	protected static void StartRace(string track)
	{
		Tap(track, "startScene");
		Wait(0.5f);
		Assert.Equal("Race", Engine.LoadedScene);
		Wait(0.1f);
	}

	/// <summary>Ends the race as IRDS does, in the given place, and waits for the finish screen.</summary>
	protected static void Finish(int place)
	{
		Assert.Null(Host.Run("finish " + place));
		Wait(1.1f);
	}

	/// <summary>Opens a career tier's track list, as the tier's chest does.</summary>
	protected static void OpenTier(string tier)
	{
		Tap("Menu", "openCarrer");
		Tap("Menu", "escCarrer");
		Tap("Menu", "setTier" + tier);
		Tap("Career", "goToTier" + tier);
		Tap("Chest" + tier, "makeVisible");
		Tap("Tracks", "StartTier" + tier);
	}
}
