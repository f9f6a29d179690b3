/*
 * Plays the career from the menu through a race and its result. Tiers open by the saved Level, a
 * tier's chest shows its track list, each track screen shows its saved stars or a lock, and
 * starting a track spends fuel and loads the Race scene. Finish ends the race in a given place
 * through the host. The tests then read the result screen's labels and the saved money, xp, level
 * and track arrays, writing Level and LevelCurrent with Settings.cripteaza and reading them with
 * decripteaza.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

/// <summary>The career: tiers, track list, starting a race, race set-up, finish and rewards.</summary>
public class CareerTests : GameTest
{
	[Fact]
	public void TiersAreGatedByLevelAndTheTierPanelOpensOnTheFirstClickOnly()
	{
		// With no saved Level, tier B stays locked: box off, sprite grey, minimum-level label
		// shown and chest refused.
		Profile(1000);
		Launch();
		Tap("Menu", "openCarrer");
		Tap("Menu", "escCarrer");
		Tap("Career", "goToTierB");
		Tap("Career", "checkBLevelLabel");
		Wait(0.3f);
		tierCover cover = Get<tierCover>("Career");
		Assert.False(cover.boxB.enabled);
		Assert.Equal(Color.grey, cover.spriteB.color);
		Assert.True(Get<minLevelNeeded>("Career").lB.enabled);
		Refused("ChestB", "makeVisible");
		Assert.False(Active("TracksB"));

		// Tier A's chest opens its tracks once; after Escape closes them a second chest tap leaves
		// them closed.
		Tap("Career", "goToTierA");
		Tap("ChestA", "makeVisible");
		Assert.True(Active("TracksA"));
		Assert.Equal("TierA", backButton.where);
		Key(KeyCode.Escape);
		Assert.False(Active("TracksA"));
		Tap("Career", "goToTierA");
		Tap("ChestA", "makeVisible");
		Assert.False(Active("TracksA"));

		// A saved Level of 30 opens tier B on the next launch.
		ES2.Save(Settings.cripteaza(30), "Level");
		Launch();
		Tap("Menu", "openCarrer");
		Tap("Career", "goToTierB");
		Tap("Career", "checkBLevelLabel");
		Assert.True(Get<tierCover>("Career").boxB.enabled);
		Assert.True(Get<tierCover>("Career").black2B.activeSelf);
		Assert.False(Get<minLevelNeeded>("Career").lB.enabled);
	}

	[Fact]
	public void TrackScreensShowSavedStarsAndLocksAndMoveByArrowsKeysAndSwipes()
	{
		Profile(1000);
		// Thirty entries, one per tier A track: 1, 3 and 0 for the first three and -1 for the
		// rest, which show locked.
		ES2.Save(new[] { 1, 3, 0 }.Concat(Enumerable.Repeat(-1, 27)).ToArray(), "tierAstars");
		Launch();
		OpenTier("A");
		everyTrackCarrer first = Get<everyTrackCarrer>("TrackA0");
		Assert.True(first.Stars.activeSelf);
		Assert.False(first.lacat.activeSelf);
		// moveLeft returns whether it moved; here it steps from track 0 to 1 and hides track 0.
		Assert.True(Get<tier>("Tracks").moveLeft());
		Assert.True(Get<everyTrackCarrer>("TrackA1").Stars1.activeSelf);
		Assert.False(Active("TrackA0"));
		Tap("Tracks", "moveLeft");
		Tap("Tracks", "moveLeft");
		everyTrackCarrer locked = Get<everyTrackCarrer>("TrackA3");
		Assert.True(locked.lacat.activeSelf);
		// Track 3 holds -1: its start is refused and no race mode is set.
		Refused("TrackA3", "startScene");
		Assert.Equal("", Text("RaceMode"));

		// A right swipe steps back to track 2 and plays the swipe sound; the right arrow key does
		// the same.
		Assert.Null(Host.Run("swipe Right"));
		Assert.True(Active("TrackA2"));
		Assert.True(Get<Swipe>("Career").swypeSound.isPlaying);
		Key(KeyCode.RightArrow);
		Key(KeyCode.RightArrow);
		Assert.True(Active("TrackA0"));
		// At track 0 moveRight returns false; moveLeft then succeeds 29 times, across all 30
		// tracks.
		Assert.False(Get<tier>("Tracks").moveRight());
		int moves = 0;
		while (Get<tier>("Tracks").moveLeft()) moves++;
		Assert.Equal(29, moves);

		// A tier B track seen locked, then unlocked as a won race does, takes a touch again.
		ES2.Save(Settings.cripteaza(30), "Level");
		Launch();
		OpenTier("B");
		Tap("Tracks", "moveLeft");
		Assert.False(Get<everyTrackCarrer>("TrackB1").buttonCollider.enabled);
		// The static tier.tierBstars is written directly; TrackB1's collider turns on only after
		// moving away and back.
		tier.tierBstars[1] = 0;
		Tap("Tracks", "moveRight");
		Tap("Tracks", "moveLeft");
		Assert.True(Get<everyTrackCarrer>("TrackB1").buttonCollider.enabled);
	}

	[Fact]
	public void ARaceIsRefusedForTheWrongTierAnEmptyTankOrAHeldCar()
	{
		// Empty tank, refill far off, tier B open, and a second car bought with money and so held.
		ES2.Save(0, "lastGasFilled");
		ES2.Save(Settings.time() + 1000, "refillNext");
		ES2.Save(Settings.cripteaza(30), "Level");
		MenuWithCars(cars: 2, lastWithMoney: true);
		OpenTier("B");
		// The current car is the tier A first car, so a tier B track raises the wrong-tier alert.
		Tap("TrackB0", "startScene");
		Assert.Equal("You must to play with a car with Tier B", Text("WrongTierText"));
		Assert.True(Get<TweenAlpha>("TW_WrongTier").enabled);
		Key(KeyCode.Escape);
		Tap("Career", "goToTierA");
		Tap("ChestA", "makeVisible");
		Tap("Tracks", "StartTierA");
		Tap("TrackA0", "startScene");
		// With 0 fuel slots the start shows TW_NoFuel and spends nothing.
		Assert.True(Get<TweenAlpha>("TW_NoFuel").enabled);
		Assert.Equal(0, ES2.Load<int>("lastGasFilled"));

		Key(KeyCode.Escape);
		Key(KeyCode.Escape);
		Wait(0.5f);
		OpenGarage();
		Tap("Cars", "viewNextCar");
		Tap("UseButton", "clickButton");
		Key(KeyCode.Escape);
		Wait(0.5f);
		OpenTier("A");
		Tap("TrackA0", "startScene");
		// Choosing the held car shows TW_CarOnHold and the menu scene stays loaded.
		Assert.True(Get<TweenAlpha>("TW_CarOnHold").enabled);
		Wait(1);
		Assert.Equal("Meniu", Engine.LoadedScene);
	}

	[Fact]
	public void StartingARaceSpendsFuelSetsUpTheLevelLoadAndLoadsTheRace()
	{
		MenuWithCars();
		// Track 0 at 3, track 1 open at 0, the rest -1.
		ES2.Save(new[] { 3, 0 }.Concat(Enumerable.Repeat(-1, 28)).ToArray(), "tierAstars");
		OpenTier("A");
		Tap("Tracks", "moveLeft");
		IRDSLevelLoadVariables levelload = Get<IRDSLevelLoadVariables>("LevelLoad");
		Tap("TrackA1", "startScene");
		Tap("TrackA1", "showLoadingScreen");
		Assert.True(Get<TweenAlpha>("LoadingWheel").enabled);
		Wait(0.5f);
		Assert.Equal("Race", Engine.LoadedScene);
		// Starting spends one fuel slot, leaving 4, and sets the next refill about 2400 seconds
		// ahead.
		Assert.Equal(4, ES2.Load<int>("lastGasFilled"));
		Assert.InRange(ES2.Load<int>("refillNext") - Settings.time(), 2398, 2400);
		// Track 1 of tier "A" is kept in staticVars; the level load asks for 2 laps and AI level 1
		// to 2.
		Assert.Equal(1, staticVars.currentTierRace);
		Assert.Equal("A", staticVars.currentTier2);
		Assert.Equal(new[] { 2, 1, 2 }, new[] { levelload.laps, levelload.levelOfAICarsMin, levelload.levelOfAICarsMax });
		// The same level-load object is found in the race scene, the player's car is spawned and
		// the menu music object is gone.
		Assert.Same(levelload, Object.FindObjectOfType<IRDSLevelLoadVariables>());
		Assert.NotNull(GameObject.Find("GolfV(Clone)"));
		Assert.Null(GameObject.Find("MusicX"));
	}

	[Fact]
	public void TheRaceAppliesTheSavedCarTheOptionsAndStrengthensOpponentsByAiLevel()
	{
		// Bloom on, level details Very High and aggressive throttle; then the engine's first star
		// upgrade, and body 1 bought and installed.
		MenuWithCars(stars: 200);
		Tap("Menu", "openOptions");
		Get<UIToggle>("Bloom").value = true;
		Get<UIPopupList>("LevelDetails").value = "Very High";
		Tap("Menu", "saveOptions");
		Tap("Menu", "setThrottleAggressive");
		Tap("Menu", "closeOptions");
		OpenGarage();
		Tap("Upgrade", "openGarageShop");
		Tap("Upgrade", "upgradeEngineWithStars");
		Tap("Restyle", "catchParts");
		Tap("Restyle", "nextBody");
		Tap("Restyle", "clickButton");
		Tap("Restyle", "clickButton");
		Key(KeyCode.Escape);
		Wait(0.5f);
		// lastTierA 20 with the first twenty tracks at 3 opens TrackA20.
		ES2.Save(20, "lastTierA");
		ES2.Save(Enumerable.Range(0, 30).Select(i => i < 20 ? 3 : 0).ToArray(), "tierAstars");
		// Quality is forced to 0 here, so the 3 read later comes from the race's own setup.
		QualitySettings.SetQualityLevel(0, true);
		OpenTier("A");
		StartRace("TrackA20");

		GameObject car = GameObject.Find("GolfV(Clone)");
		Assert.True(car.GetComponent<carBodyStyle>().bodys[1].activeSelf);
		Assert.False(car.GetComponent<carBodyStyle>().bodys[0].activeSelf);
		// The car gets the upgraded 114888 power and 212 torque, each times 0.8.
		Assert.Equal(114888 * 0.8f, car.GetComponent<IRDSDrivetrain>().maxPower, 1);
		Assert.Equal(212 * 0.8f, car.GetComponent<IRDSDrivetrain>().maxTorque, 3);
		// Wheels, cornering, camera effects and lights follow the saved options; with bloom chosen
		// every camera effect is on.
		Assert.All(car.GetComponent<IRDSCarControllInput>().wheels, w => Assert.Equal(1.5f, w.Du));
		Assert.Equal(2.5f, car.GetComponent<IRDSCarControllerAI>().corneringSpeedFactor);
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.True(Get<imageEffectsToggle>("Main_Camera").effects.All(e => e.enabled));
		Assert.False(car.GetComponent<lights>().headLights);
		Assert.Equal("Diffuse", car.GetComponent<lights>().material.shader.name);

		GameObject opponent = GameObject.Find("Opponent(Clone)");
		// The opponent's power, turbo rpm, mass and Y are checked as set for this race's AI level.
		Assert.Equal(165000, opponent.GetComponent<IRDSDrivetrain>().maxPower, 1);
		Assert.Equal(3900, opponent.GetComponent<IRDSDrivetrain>().turboRPM);
		Assert.Equal(1302, opponent.GetComponent<Rigidbody>().mass, 2);
		Assert.Equal(0.8f, opponent.GetComponent<IRDSCarControllInput>().Y, 4);

		Assert.True(Active("Path1"));
		// Moving the car to x = 7 lets the reverse camera's position show when it starts
		// following.
		car.transform.position = new Vector3(7, 0, 0);
		// About 4.4 s to Path2, 4 more to Path3; within 5 more the race proper starts, the reverse
		// camera reaches 7 and Path3 goes.
		Wait(4.4f);
		Assert.True(Active("Path2"));
		Wait(4);
		Assert.True(Active("Path3"));
		Assert.False(staticVars.inEffectiveRace);
		Assert.Equal(0, GameObject.Find("IRDSManager/Reverse_Camera").transform.position.x);
		Wait(5);
		Assert.True(staticVars.inEffectiveRace);
		Assert.Equal(7, GameObject.Find("IRDSManager/Reverse_Camera").transform.position.x);
		Assert.True(Get<IRDSCarCamera>("Main_Camera").enabled);
		Assert.True(Active("Waypoints"));
		Assert.False(Active("Path3"));
	}

	[Fact]
	public void TheFirstRaceRewardsTheNewPlayerAndOpensTheDealer()
	{
		Launch();
		// A fresh save with no profile: the menu's openRace starts the first race directly.
		Tap("SceneController2", "openRace");
		Finish(1);
		Assert.Equal("+150xp", Text("UIxp"));
		Assert.Equal("$10000", Text("UImoney"));
		Assert.Equal("Level 1", Text("UIlevel"));
		// Money ends at 28500 while the label shows $10000, so the saved total is more than the
		// label.
		Assert.Equal(28500, Money);
		Assert.Equal(2, Settings.decripteaza(ES2.Load<int>("Level")));
		Wait(10);
		Assert.Equal("Meniu", Engine.LoadedScene);
		// Ten seconds later the menu opens on the dealer, with the back button pointing at
		// CarDealer.
		Assert.True(Active("Dealer"));
		Assert.Equal("CarDealer", backButton.where);
	}

	[Fact]
	public void RewardsGoByPlaceAreHalvedOnARepeatAndUnlockTheNextTrack()
	{
		MenuWithCars(money: 1000);
		OpenTier("A");
		StartRace("TrackA0");
		Finish(3);
		Assert.Equal(new[] { "3", "rd place", "$600", "Level 1" }, new[] { Text("UIposition"), Text("UItextPos"), Text("UImoney"), Text("UIlevel") });
		// Third place pays $600: 1000 + 600 = 1600.
		Assert.Equal(1600, Money);
		// Track 0 is stored as 3 and track 1 opens at 0; lastTierA moves to 1 and LevelCurrent to
		// 60.
		Assert.Equal(new[] { 3, 0, -1 }, ES2.LoadArray<int>("tierAstars").Take(3));
		Assert.Equal(1, ES2.Load<int>("lastTierA"));
		Assert.Equal(60, Settings.decripteaza(ES2.Load<int>("LevelCurrent")));
		Wait(4);
		Assert.Equal("Meniu", Engine.LoadedScene);
		Assert.True(Active("Front"));

		OpenTier("A");
		StartRace("TrackA1");
		Finish(4);
		// Fourth place on track 1 pays $385 and opens nothing: track 1 stays 0 and track 2 -1.
		Assert.Equal("$385", Text("UImoney"));
		Assert.Equal(new[] { 3, 0, -1 }, ES2.LoadArray<int>("tierAstars").Take(3));
		Wait(4);

		ES2.Save(0, "lastTierA");
		OpenTier("A");
		StartRace("TrackA0");
		Finish(1);
		// A repeat of track 0 in first place pays $500 and +50xp, and its entry stays 3.
		Assert.Equal("$500", Text("UImoney"));
		Assert.Equal("+50xp", Text("UIxp"));
		Assert.Equal(3, ES2.LoadArray<int>("tierAstars")[0]);
		Wait(6);

		// A reward that comes to no xp still ends in the menu.
		ES2.Save(0, "lastTierA");
		OpenTier("A");
		// With xp set to 2, fourth place earns no xp, and the result screen still returns to the
		// menu within 2 s.
		Get<startRace>("TrackA0").xp = 2;
		StartRace("TrackA0");
		Finish(4);
		Wait(2);
		Assert.Equal("Meniu", Engine.LoadedScene);
	}

	[Fact]
	public void LevelUpsCarryTheXpOverRaiseTheNextLevelAndGiveAStar()
	{
		// 20 stars less the 15-star car leaves 5; Level 2 with 90 xp so far.
		MenuWithCars(stars: 20);
		ES2.Save(Settings.cripteaza(2), "Level");
		ES2.Save(Settings.cripteaza(90), "LevelCurrent");
		Launch();
		OpenTier("A");
		StartRace("TrackA0");
		Finish(1);
		Assert.Equal("Level 2", Text("UIlevel"));
		// The bar shows 720 wide under Level 2, while the save moves to Level 3 with 90 xp carried
		// over, the next end at 125, and one star added: 5 + 1 = 6.
		Assert.Equal(720, Get<UISprite>("UIfilled").width);
		Assert.Equal(3, Settings.decripteaza(ES2.Load<int>("Level")));
		Assert.Equal(90, Settings.decripteaza(ES2.Load<int>("LevelCurrent")));
		Assert.Equal(125, Settings.decripteaza(ES2.Load<int>("LevelEnd")));
		Assert.Equal(6, Stars);
		Wait(1.5f);
		// After 1.5 s the label turns to Level 3 with levelsPassed at 1; the menu then shows
		// LevelUpPanel and resets it to 0.
		Assert.Equal("Level 3", Text("UIlevel"));
		Assert.Equal(1, staticVars.levelsPassed);
		Wait(6);
		Assert.Equal("Meniu", Engine.LoadedScene);
		Assert.True(Active("LevelUpPanel"));
		Assert.Equal(0, staticVars.levelsPassed);
	}
}
