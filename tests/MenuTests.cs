/*
 * Drives the menu scene through the test host and checks the saved keys, the visible widgets and
 * the scene changes after each step. Each test builds its own saved state with Profile or ES2.Save
 * before calling Launch, then reads the results back through ES2.Load, Text, Active and
 * backButton.where.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

/// <summary>The menu: loading, profile, options, back navigation, music, deleting the save.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void FirstLaunchSavesDefaultsAndGoesToTheFirstRaceAt7Point3Seconds()
	{
		// At 7.2 seconds the loading scene is still up and the defaults are already stored, while
		// by 7.7 seconds the first race is loaded, so the switch happens somewhere between the
		// two.
		Launch(7.2f);
		Assert.Equal("Loading", Engine.LoadedScene);
		Assert.Equal(0.75f, ES2.Load<float>("MenuMusic"));
		Assert.Equal(0.30f, ES2.Load<float>("GameMusic"));
		Assert.Equal("Metric", ES2.Load<string>("DigitalUnits"));
		Assert.Equal(1.9f, ES2.Load<float>("throttleStr"));
		Assert.Equal("Low", ES2.Load<string>("LevelDetails"));
		Assert.False(ES2.Load<bool>("BloomEffect"));
		Wait(0.5f);
		Assert.Equal("FirstRace", Engine.LoadedScene);
	}

	[Fact]
	public void LoadingGoesToTheDealerOnlyWithMoneyAndNoCars()
	{
		// Money alone is not enough to reach the dealer: with NoOfCars at 0 the dealer screen
		// opens, and the back button points to CarDealer.
		Profile(5000);
		ES2.Save(0, "NoOfCars");
		Launch();
		Assert.Equal("Meniu", Engine.LoadedScene);
		Assert.True(Active("Dealer"));
		Assert.Equal("CarDealer", backButton.where);

		// After one car is saved, a fresh launch shows the front screen instead of the dealer.
		ES2.Save(1, "NoOfCars");
		Launch();
		Assert.True(Active("Front"));
		Assert.False(Active("Dealer"));
	}

	[Fact]
	public void AKnownGraphicsDeviceGetsHighDetails()
	{
		// This device name gets High details and quality level 2, where the defaults in the first
		// test stored Low.
		SystemInfo.graphicsDeviceName = "Adreno (TM) 305";
		Launch(1);
		Assert.Equal("High", ES2.Load<string>("LevelDetails"));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void AnEmptyProfileSavesEncodedDefaultsAndShowsThemDecoded()
	{
		// Bani is stored through cripteazaL, but the other keys are left absent. The asserted
		// stored numbers differ from the shown 0, 0 and 1, and a startAngle of 360 marks an empty
		// level ring.
		ES2.Save(Settings.cripteazaL(0), "Bani");
		Launch();
		Assert.Equal(532, ES2.Load<int>("Level"));
		Assert.Equal(52606, ES2.Load<int>("LevelEnd"));
		Assert.Equal(6, ES2.Load<int>("Stars"));
		Assert.Equal(new[] { "0", "0", "1" }, new[] { Text("UIBani"), Text("UIStars"), Text("UILevel") });
		Assert.Equal(360, Get<BuildCircleMesh>("LevelCircle").startAngle);
	}

	[Fact]
	public void ACorruptedValueShowsZeroAndTheRingShowsTheLevelFilled()
	{
		Profile(255532);
		// Stars is saved without cripteaza, so the label shows 0 instead of 533. LevelCurrent goes
		// through cripteaza, and the ring's startAngle drops to 180, half of the empty 360.
		ES2.Save(533, "Stars");
		ES2.Save(Settings.cripteaza(50), "LevelCurrent");
		Launch();
		Assert.Equal("255,532", Text("UIBani"));
		Assert.Equal("0", Text("UIStars"));
		Assert.Equal(180, Get<BuildCircleMesh>("LevelCircle").startAngle, 3);
	}

	[Fact]
	public void OptionsAreEditedThroughTheWidgetsSavedAndCancelled()
	{
		Profile(1000);
		Launch();
		Tap("Menu", "openOptions");
		Get<UISlider>("MenuMusicVolume").value = 0.4f;
		Get<UIPopupList>("DigitalUnits").value = "Imperial";
		Get<UIPopupList>("LevelDetails").value = "High";
		Get<UIToggle>("Bloom").value = true;
		// Saving writes each widget's value, applies High as quality level 2 and sets the live
		// music volume.
		Tap("Menu", "saveOptions");
		Assert.Equal(0.4f, ES2.Load<float>("MenuMusic"));
		Assert.Equal("Imperial", ES2.Load<string>("DigitalUnits"));
		Assert.True(ES2.Load<bool>("BloomEffect"));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal(0.4f, Get<AudioSource>("MenuMusic").volume);

		Get<UISlider>("MenuMusicVolume").value = 0.1f;
		// Cancel puts the slider back to the saved 0.4, and both Settings.menuMusicVolume and the
		// stored key keep 0.4.
		Tap("Menu", "cancelOptions");
		Assert.Equal(0.4f, Get<UISlider>("MenuMusicVolume").value);
		Assert.Equal(0.4f, Settings.menuMusicVolume);
		Assert.Equal(0.4f, ES2.Load<float>("MenuMusic"));

		// A relaunch shows that the imperial units and the quality level come back from the save.
		Launch();
		Tap("Menu", "openOptions");
		Assert.Equal("Imperial", Get<UIPopupList>("DigitalUnits").value);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void ControlLayoutsSetTheLevelLoadObjectAndOnlyTheFirstTwoResetTheThrottle()
	{
		Profile(1000);
		Launch();
		IRDSLevelLoadVariables levelload = Get<IRDSLevelLoadVariables>("LevelLoad");
		Assert.Equal(3, levelload.controlAsigments.mobileControlSelected);
		Tap("Menu", "setThrottleAggressive");
		// Layout 3 keeps the aggressive throttle of 2.5, while layout 2 resets it to 2.0, selects
		// control 1 and turns off auto throttle.
		Tap("Menu", "setControlLayout3");
		Assert.Equal(2.5f, ES2.Load<float>("throttleStr"));
		Tap("Menu", "setControlLayout2");
		Assert.Equal(1, levelload.controlAsigments.mobileControlSelected);
		Assert.False(levelload.autoThrottle);
		Assert.Equal(2.0f, ES2.Load<float>("throttleStr"));

		Launch();
		Assert.Equal(1, Get<IRDSLevelLoadVariables>("LevelLoad").controlAsigments.mobileControlSelected);
		Assert.False(Get<IRDSLevelLoadVariables>("LevelLoad").autoThrottle);
	}

	[Fact]
	public void EscapeStepsBackFromEachScreenAndQuitsOnTheFront()
	{
		MenuWithCars();
		OpenGarage();
		// Escape steps back from the upgrade screen to the garage and then to the front. The
		// garage stays active for at least 0.2 seconds more and is hidden by 0.4 seconds.
		Tap("Menu", "escUpgrade");
		Key(KeyCode.Escape);
		Assert.Equal("Garage", backButton.where);
		Key(KeyCode.Escape);
		Assert.Equal("Front", backButton.where);
		Wait(0.2f);
		Assert.True(Active("Garage"));
		Wait(0.2f);
		Assert.False(Active("Garage"));
		Assert.True(Active("Front"));
		Assert.False(Engine.QuitRequested);
		// Escape requests a quit only from the front screen.
		Key(KeyCode.Escape);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void SongsNeverRepeatAndTheInGameSongTakesTheGameMusicVolume()
	{
		Launch();
		Tap("SceneController2", "openRace");
		Wait(0.1f);
		AudioSource camera = Get<AudioSource>("Main_Camera");
		Assert.True(camera.isPlaying);
		manageSong song = Object.FindObjectOfType<manageSong>();
		Assert.Equal(0.30f, camera.volume);
		string previous = camera.clip.name;
		// Twenty forced track changes never give the same clip twice in a row.
		for (int i = 0; i < 20; i++)
		{
			Get<musicManager>("[MUSIC]").NextTrack();
			Wait(Host.Step);
			Assert.NotEqual(previous, camera.clip.name);
			previous = camera.clip.name;
		}
		int songs = Object.FindObjectsOfType<manageSong>().Length;
		// After 152 seconds the number of manageSong objects is unchanged, but the first one is
		// destroyed, which is why Unity's bool conversion of song reads false.
		Wait(152);
		Assert.Equal(songs, Object.FindObjectsOfType<manageSong>().Length);
		Assert.False(song);
	}

	[Fact]
	public void DeletingAllDataTakesTheExactPhrase()
	{
		MenuWithCars();
		// A phrase that is close but not exact leaves the save in place, and only the exact phrase
		// removes every listed key.
		Tap("Cars", "deleteAllDataSaved", "Yes I do");
		Assert.True(ES2.Exists("Bani"));
		Tap("Cars", "deleteAllDataSaved", "Yes I want");
		Assert.False(new[] { "Bani", "Stars", "Level", "NoOfCars", "CurrentCar", "CarNameOfPrefab_0", "CarPower_0", "carHold_0" }.Any(ES2.Exists));
	}
}
