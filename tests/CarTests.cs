/*
 * Drives the dealer, garage, upgrade, repaint, restyle and fuel screens through the GameTest
 * helpers. Each test seeds a save with Profile or MenuWithCars, launches the game and taps named
 * objects' methods. It then reads saved keys and on-screen labels, with money and stars decoded
 * from the saved Bani and Stars values, so every purchase is checked against the save. The figures
 * asserted here fit together: a car bought with money is held for a wait, stars skip that wait,
 * and upgrade prices grow with tier and level.
 */
using System;
using Example;
using UnityEngine;
using Xunit;

/// <summary>The cars: dealer, garage, upgrades, repaint, restyle, fuel.</summary>
public class CarTests : GameTest
{
	[Fact]
	public void TheDealerSellsForMoneyTheFirstCarAtOnceAndTheNextAfterItsWait()
	{
		// 50,000 money covers the 12,000 first car and then the 15,000 second; the 100 stars wait
		// for the star purchase after relaunch.
		Profile(50000, 100);
		Launch();
		OpenDealer();
		// The first dealer slot is tier A at 12,000 money or 15 stars, figures that recur across
		// these tests.
		Assert.Equal(new[] { "A", "12,000", "15", "147 hp", "200 Nm" }, new[] { Text("UItier"), Text("UIpricemoney"), Text("UIpricestars"), Text("UIpower"), Text("UItorque") });
		Tap("Dealer", "buyWithMoney");
		// 50000 - 12000 = 38000.
		Assert.Equal(38000, Money);
		Assert.Equal("GolfV", ES2.Load<string>("CarNameOfPrefab_0"));
		Assert.Equal("GolfV", Get<IRDSLevelLoadVariables>("LevelLoad").selectedCar);
		// The first car needs no wait: its hold time is not after now.
		Assert.True(ES2.Load<int>("carHold_0") <= Settings.time());
		// A newly bought car starts with the body string "10"; the restyle test sees it grow once
		// a body is bought.
		Assert.Equal("10", ES2.Load<string>("carBodys_0"));
		Tap("Dealer", "viewNextCar");
		Tap("Dealer", "buyWithMoney");
		// 38000 - 15000 = 23000, so the second car costs 15,000.
		Assert.Equal(23000, Money);
		// The second car is held about 360 seconds, the 6 minutes its label shows; the lower bound
		// leaves room for seconds already elapsed.
		Assert.InRange(ES2.Load<int>("carHold_1") - Settings.time(), 358, 360);
		Assert.Contains("You Must wait 6 minutes", Text("UIMasinaCumparata1"));
		Assert.Equal(2, ES2.Load<int>("NoOfCars"));

		// Launch starts a new process, so the car count and the car to drive must come back from
		// the save.
		Launch();
		CarsArray cars = Get<CarsArray>("Cars");
		Assert.Equal(2, cars.noOfCars);
		Assert.Equal("GolfV", cars.nameOfPrefab);
		OpenDealer();
		// The reopened dealer shows its first slot again, so a star purchase adds a third GolfV at
		// index 2.
		Tap("Dealer", "buyWithStars");
		Assert.Equal("GolfV", ES2.Load<string>("CarNameOfPrefab_0"));
		Assert.Equal("GolfV", ES2.Load<string>("CarNameOfPrefab_2"));
		Assert.Equal(3, ES2.Load<int>("NoOfCars"));
	}

	[Fact]
	public void TheDealerBrowsesPastEmptySlotsAndSellsForStars()
	{
		// 1,000 money buys nothing here; the 100 stars pay for the first car.
		Profile(1000, 100);
		Launch();
		OpenDealer();
		// Slot 0 has no car before it, so the back arrow is disabled.
		Refused("Dealer", "viewPreviewsCar");
		Assert.Equal(0, Get<carDealerCars>("Dealer").viewCar);
		Tap("Dealer", "viewNextCar");
		Tap("Dealer", "viewNextCar");
		// Two steps forward reach slot 3 and one step back from there reaches 1, so slot 2 is
		// passed over both ways.
		Assert.Equal(3, Get<carDealerCars>("Dealer").viewCar);
		Assert.Equal("20,000", Text("UIpricemoney"));
		Tap("Dealer", "viewPreviewsCar");
		Assert.Equal(1, Get<carDealerCars>("Dealer").viewCar);
		Wait(0.3f);
		// At slot 1 there is still a car to the left, so the left arrow is live; back at slot 0 it
		// is off again.
		Assert.True(Get<carDealerCars>("Dealer").LeftCollider.enabled);
		Tap("Dealer", "viewPreviewsCar");
		Wait(0.3f);
		Assert.False(Get<carDealerCars>("Dealer").LeftCollider.enabled);
		Tap("Dealer", "buyWithStars");
		// 100 - 15 = 85; a car bought with stars gets no hold, so carHold_0 stays 0.
		Assert.Equal(85, Stars);
		Assert.Equal(0, ES2.Load<int>("carHold_0"));
		Assert.Equal("MaisnaCumparata1", backButton.where);

		// Only empty slots beyond the car shown, at either end: the arrow stays on that car.
		carDealerCars dealer = Get<carDealerCars>("Dealer");
		dealer.prefabs = new[] { "", "GolfV", "GolfVI", "" };
		Tap("Dealer", "viewNextCar");
		Tap("Dealer", "viewNextCar");
		Tap("Dealer", "viewNextCar");
		// With the dealer on empty slot 0, forward steps stop at 2 and back steps at 1, where
		// GolfV's 12,000 shows.
		Assert.Equal(2, dealer.viewCar);
		Tap("Dealer", "viewPreviewsCar");
		Tap("Dealer", "viewPreviewsCar");
		Assert.Equal(1, dealer.viewCar);
		Assert.Equal("12,000", Text("UIpricemoney"));
	}

	[Fact]
	public void PurchasesShortOfMoneyOrStarsShowTheirAlertsAndChangeNothing()
	{
		// 15 stars buy exactly the first car, leaving 0 stars and 100 money, below every later
		// price.
		Profile(100, 15);
		Launch();
		OpenDealer();
		Tap("Dealer", "buyWithStars");
		Tap("Dealer", "viewNextCar");
		Tap("Dealer", "buyWithMoney");
		// The dealer's money shortfall opens AlertMoney2 and its star shortfall AlertStars3; the
		// garage shop and restyle use AlertMoney1, AlertStars1 and AlertStars2.
		Assert.Equal("AlertMoney2", backButton.where);
		Assert.True(Get<TweenAlpha>("TW_AlertMoney2").enabled);
		Tap("Dealer", "buyWithStars");
		Assert.Equal("AlertStars3", backButton.where);
		Assert.Equal(1, ES2.Load<int>("NoOfCars"));
		// Two escapes close the alert and the dealer, back to the front screen.
		Key(KeyCode.Escape);
		Key(KeyCode.Escape);
		Wait(0.5f);

		OpenGarage();
		Tap("Upgrade", "openGarageShop");
		// The engine's first level costs $792 or 2 stars, both beyond 100 money and 0 stars.
		Tap("Upgrade", "upgradeEngineWithMoney");
		Assert.Equal("AlertMoney1", backButton.where);
		Tap("Upgrade", "upgradeEngineWithStars");
		Assert.Equal("AlertStars1", backButton.where);
		Assert.Equal(0, ES2.Load<int>("levelEngineUpgrade_0"));
		Tap("Restyle", "catchParts");
		// The next body costs 3 stars, so the buy fails and the body string stays "10".
		Tap("Restyle", "nextBody");
		Tap("Restyle", "clickButton");
		Assert.Equal("AlertStars2", backButton.where);
		Assert.Equal("10", ES2.Load<string>("carBodys_0"));
		Assert.Equal(100, Money);
		Assert.Equal(0, Stars);

		// Three of five fuel slots filled, so the fill screen offers stars; with 0 stars both
		// buttons raise noStarsAlert and the tank is unchanged.
		ES2.Save(3, "lastGasFilled");
		Tap("Menu", "openFill");
		Tap("Fill", "addOneStar");
		Tap("Fill", "addMaxStars");
		Assert.True(Get<TweenAlpha>("noStarsAlert").enabled);
		Assert.Equal(3, ES2.Load<int>("lastGasFilled"));
	}

	[Fact]
	public void TheGarageBrowsesOwnedCarsInEitherUnitsAndChoosesTheCarToDrive()
	{
		// Both cars are bought with stars, so neither is held.
		MenuWithCars(cars: 2);
		OpenGarage();
		CarsArray cars = Get<CarsArray>("Cars");
		// Before any option change the labels are metric, and the first car's 147 hp and 200 Nm
		// match the dealer.
		Assert.Equal(new[] { "147 hp", "200 Nm", "312 km/h", "1300 kg" }, new[] { Text("Power"), Text("Torque"), Text("TopSpeed"), Text("Weight") });
		// On the first of two cars only the right arrow is live.
		Assert.False(cars.LeftCollider.enabled);
		Assert.True(cars.RightCollider.enabled);
		Tap("Cars", "viewNextCar");
		Wait(0.3f);
		Assert.Equal(1, CarsArray.currentGarageViewCar);
		Assert.Equal("158 hp", Text("Power"));
		// Index 1 is the last owned car, so the forward arrow is refused and the index stays.
		Refused("Cars", "viewNextCar");
		Assert.Equal(1, CarsArray.currentGarageViewCar);

		Tap("Menu", "openOptions");
		// The popup is set in code, so carTechincLabels is tapped to redraw the viewed car's
		// labels in the new units.
		Get<UIPopupList>("DigitalUnits").value = "Imperial";
		Tap("Cars", "carTechincLabels");
		Assert.Equal(new[] { "184 Lb-ft", "194 mph", "2910 lbs" }, new[] { Text("Torque"), Text("TopSpeed"), Text("Weight") });

		// UseButton saves the viewed index as CurrentCar and gives its model to the level load.
		Tap("UseButton", "clickButton");
		Assert.Equal(1, ES2.Load<int>("CurrentCar"));
		Assert.Equal("GolfVI", Get<IRDSLevelLoadVariables>("LevelLoad").selectedCar);

		Tap("Turntable", "startRotation");
		Wait(1);
		// The half-degree band around 350 allows for frame steps during the one-second turn.
		Assert.InRange(Get<Transform>("Main_Camera").localEulerAngles.y, 349.5f, 350.5f);
	}

	[Fact]
	public void AHeldCarCountsDownAndItsWaitIsSkippedForStars()
	{
		// 40 - 15 leaves 25 stars; the second car, bought with money, is held six minutes.
		MenuWithCars(stars: 40, cars: 2, lastWithMoney: true);
		OpenGarage();
		Tap("Cars", "viewNextCar");
		Wait(1.5f);
		// A few seconds into a 360-second hold the timer reads 05:xx or 06:xx.
		Assert.Matches("^0[56]:[0-5][0-9]$", Text("HoldTime"));
		Assert.Equal("Time to arrive", Text("HoldText"));
		Tap("Cars", "viewPreviewsCar");
		Wait(1.5f);
		// Back on the first car, the time handler's label still counts down the held car.
		Assert.Matches("^0[56]:[0-5][0-9]$", Get<timeHandler>("TimeHandler").UITime.text);
		Tap("Cars", "viewNextCar");
		Wait(1.5f);
		Tap("UseButton", "checkButton");
		Assert.False(Get<TweenScale>("UseButton").enabled);
		int price = int.Parse(Text("nrOfStars"));
		// The skip price is the whole minutes times 1.5, truncated: 05:57 gives (int)7.5 = 7
		// stars.
		Assert.Equal((int)(int.Parse(Text("HoldTime").Split(':')[0]) * 1.5), price);

		// Both the saved balance and UserProfile.stars are set one short of the price.
		ES2.Save(Settings.cripteaza(price - 1), "Stars");
		UserProfile.stars = Settings.cripteaza(price - 1);
		Tap("HoldPanel", "payStars");
		Assert.Equal("starslessTimeHandler", backButton.where);
		Assert.True(ES2.Load<int>("carHold_1") > Settings.time());

		// Only UserProfile.stars is raised, yet the saved result is price + 2 - price = 2, so
		// payStars takes the balance from UserProfile and writes the rest back.
		UserProfile.stars = Settings.cripteaza(price + 2);
		Tap("HoldPanel", "payStars");
		Assert.Equal(2, Stars);
		// Paying clears the hold to 0, closes HoldPanel and restarts the use button's tween.
		Assert.Equal(0, ES2.Load<int>("carHold_1"));
		Assert.False(Active("HoldPanel"));
		Assert.True(Get<TweenScale>("UseButton").enabled);
	}

	[Fact]
	public void UpgradesArePricedByTierAndLevelAndChangeTheSavedCar()
	{
		// After the 15-star car, 100,000 money and 185 stars cover every upgrade below.
		MenuWithCars(money: 100000, stars: 200);
		OpenGarage();
		Tap("Upgrade", "openGarageShop");
		Tap("Menu", "escUpgrade");
		// Tier A level-0 prices: engine $792 or 2 stars, brakes $720.
		Assert.Equal(new[] { "$ 792", "2", "$ 720" }, new[] { Text("moneyEngine"), Text("starsEngine"), Text("moneyBrakes") });
		// The preview shows the next engine level, 147 to 154 hp, in green.
		Tap("Upgrade", "updateEngineStatsLabel");
		Assert.Equal("154hp", Text("Power"));
		Assert.Equal(Color.green, Get<UILabel>("Power").color);

		Tap("Upgrade", "upgradeEngineWithMoney");
		Assert.Equal(100000 - 792, Money);
		// Saved power and torque rise, and the spawned car's drivetrain takes the same power.
		Assert.Equal(114888, ES2.Load<int>("CarPower_0"));
		Assert.Equal(212, ES2.Load<int>("CarTorque_0"));
		Assert.Equal(114888, GameObject.Find("GolfV(Clone)").GetComponent<IRDSDrivetrain>().maxPower);
		Assert.True(ES2.Load<int>("carHold_0") <= Settings.time());
		// The first upgrade adds no hold; the next level's label shows its price and wait.
		Assert.Equal("$ 1728\n ~7 min", Text("moneyEngine"));
		Tap("Upgrade", "upgradeEngineWithMoney");
		// The second engine upgrade holds the car about seven minutes, as its label promised.
		Assert.InRange(ES2.Load<int>("carHold_0") - Settings.time(), 417, 419);
		Assert.Equal("Upgrading time", Text("HoldText"));
		int hold = ES2.Load<int>("carHold_0");
		Tap("Upgrade", "upgradeTurboWithStars");
		// A star upgrade leaves the hold as it was; the turbo's 2 stars give 200 - 15 - 2 = 183.
		Assert.Equal(hold, ES2.Load<int>("carHold_0"));
		Assert.Equal(1f, ES2.Load<float>("CarTurbo_0"));
		Assert.Equal(200 - 15 - 2, Stars);

		// Levels 2 to 5 by stars: 5 is the top, shown as "- - -", and both buttons are then
		// refused with nothing spent.
		for (int i = 0; i < 3; i++) Tap("Upgrade", "upgradeEngineWithStars");
		Assert.Equal(5, ES2.Load<int>("levelEngineUpgrade_0"));
		Assert.Equal("- - -", Text("moneyEngine"));
		int stars = Stars;
		Refused("Upgrade", "upgradeEngineWithStars");
		Refused("Upgrade", "upgradeEngineWithMoney");
		Assert.Equal(5, ES2.Load<int>("levelEngineUpgrade_0"));
		Assert.Equal(stars, Stars);

		for (int i = 0; i < 3; i++) Tap("Upgrade", "upgradeBrakesWithStars");
		// After three star levels the brakes' next money level costs $4622, the one after $9360
		// with a 28-minute wait.
		Assert.StartsWith("$ 4622\n", Text("moneyBrakes"));
		long money = Money;
		Tap("Upgrade", "upgradeBrakesWithMoney");
		Assert.Equal(money - 4622, Money);
		Assert.Equal("$ 9360\n ~28 min", Text("moneyBrakes"));
		Tap("Upgrade", "upgradeBrakesWithMoney");
		Assert.Equal(money - 4622 - 9360, Money);
	}

	[Fact]
	public void TheShopOpensForTheNextCarWithItsOwnTierPricesAndButtons()
	{
		// 200 stars cover the first car and the first tier C car found by stepping forward.
		Profile(1000, 200);
		Launch();
		OpenDealer();
		Tap("Dealer", "buyWithStars");
		while (Text("UItier") != "C") Tap("Dealer", "viewNextCar");
		Tap("Dealer", "buyWithStars");
		Key(KeyCode.Escape);
		Key(KeyCode.Escape);
		Wait(0.5f);
		// Car 0's engine at level 5 refuses more; the tier C car at index 1 has its own level 0
		// and a $4950 price.
		ES2.Save(5, "levelEngineUpgrade_0");
		OpenGarage();
		Tap("Upgrade", "openGarageShop");
		Tap("Menu", "escUpgrade");
		Refused("Upgrade", "upgradeEngineWithStars");
		Key(KeyCode.Escape);
		Tap("Cars", "viewNextCar");
		Tap("Upgrade", "openGarageShop");
		Tap("Menu", "escUpgrade");
		Assert.Equal("$ 4950", Text("moneyEngine"));
		Tap("Upgrade", "upgradeEngineWithStars");
		Assert.Equal(1, ES2.Load<int>("levelEngineUpgrade_1"));
	}

	[Fact]
	public void ARepaintIsSavedForTheCarAndItsTextureApplied()
	{
		MenuWithCars();
		OpenGarage();
		// Colour 5 is saved for car 0 and the spawned car's main texture becomes GolfV_C5.
		Tap("Repaint", "setColor5");
		Wait(0.1f);
		Assert.Equal(5, ES2.Load<int>("carColor_0"));
		Assert.Equal("GolfV_C5", GameObject.Find("GolfV(Clone)").GetComponent<Materials>().materialColor.GetTexture("_MainTex").name);
	}

	[Fact]
	public void BodyStylesAreBoughtWithStarsInstalledRevertedOnLeavingAndKeptPerCar()
	{
		MenuWithCars(stars: 200, cars: 2);
		OpenGarage();
		Tap("Cars", "viewNextCar");
		Tap("Menu", "escRestyle");
		Tap("Restyle", "catchParts");
		Assert.Equal("Installed", Text("buttonText"));
		Tap("Restyle", "nextBody");
		Assert.Equal("BUY - 3", Text("buttonText"));
		Tap("Restyle", "clickButton");
		// Two cars cost 200 - 15 - 18 = 167 stars; the extra body takes 3 more, leaving 164.
		Assert.Equal(200 - 15 - 18 - 3, Stars);
		// Buying body 1 turns the body string from "10" into "110"; Use then installs it as
		// carBodyStyle_1.
		Assert.Equal("110", ES2.Load<string>("carBodys_1"));
		Assert.Equal("Use", Text("buttonText"));
		Tap("Restyle", "clickButton");
		Assert.Equal(1, ES2.Load<int>("carBodyStyle_1"));
		Assert.Equal("Installed", Text("buttonText"));
		// Stepping to body 2 previews it; Escape restores the installed body 1.
		Tap("Restyle", "nextBody");
		carBodyStyle body = GameObject.Find("GolfVI(Clone)").GetComponent<carBodyStyle>();
		Assert.True(body.bodys[2].activeSelf);
		Key(KeyCode.Escape);
		Assert.True(body.bodys[1].activeSelf);
		Assert.False(body.bodys[2].activeSelf);

		// The first car keeps its own "10", so body 1 is still for sale there; after relaunch the
		// second car keeps "110".
		Tap("Cars", "viewPreviewsCar");
		Assert.Equal("10", Get<CarsArray>("Cars").carBodys);
		Tap("Restyle", "catchParts");
		Tap("Restyle", "nextBody");
		Assert.Equal("BUY - 3", Text("buttonText"));
		Launch();
		OpenGarage();
		Tap("Cars", "viewNextCar");
		Assert.Equal("110", Get<CarsArray>("Cars").carBodys);
	}

	[Fact]
	public void FuelRefillsOverTimeAndIsBoughtWithStars()
	{
		Profile(1000, 30);
		// One slot short of full with the refill time passed: launch tops up to 5 and shows FULL.
		ES2.Save(4, "lastGasFilled");
		ES2.Save(Settings.time() - 10, "refillNext");
		Launch();
		Assert.Equal(5, Get<EnergyBar>("FuelBar").valueCurrent);
		Assert.Equal("FULL", Text("timeLabel"));

		// A refill time 100 seconds past still adds one slot, 1 to 2.
		ES2.Save(1, "lastGasFilled");
		ES2.Save(Settings.time() - 100, "refillNext");
		Launch();
		Assert.Equal(2, Get<EnergyBar>("FuelBar").valueCurrent);
		Assert.Equal(2, ES2.Load<int>("lastGasFilled"));
		// A refill time just passed adds the next slot while the game runs.
		ES2.Save(Settings.time() - 1, "refillNext");
		Wait(1.1f);
		Assert.Equal(3, ES2.Load<int>("lastGasFilled"));

		ES2.Save(1, "lastGasFilled");
		ES2.Save(Settings.time() + 125, "refillNext");
		Launch();
		// With the refill 125 seconds ahead the label reads 2:05, or 2:04 once a second has
		// ticked.
		Assert.Matches("^2:0[45]$", Text("timeLabel"));
		Tap("Menu", "openFill");
		Wait(0.1f);
		// Four empty slots: "+4 Slots" for 16 stars, 4 each, while a single slot costs 5.
		Assert.Equal(new[] { "+4 Slots", "16" }, new[] { Text("maxSlots"), Text("maxStars") });
		Assert.True(Active("Slot1") && Active("SlotMax"));
		Tap("Fill", "addOneStar");
		// 30 - 5 = 25; the three slots left then cost 12.
		Assert.Equal(25, Stars);
		Assert.Equal(2, ES2.Load<int>("lastGasFilled"));
		Assert.Equal("12", Text("maxStars"));
		Tap("Fill", "addMaxStars");
		// 25 - 12 = 13; the tank is full at 5, refillNext is cleared to 0, and another slot is
		// refused.
		Assert.Equal(13, Stars);
		Assert.Equal(5, ES2.Load<int>("lastGasFilled"));
		Assert.Equal(0, ES2.Load<int>("refillNext"));
		Assert.True(Active("textFull"));
		Refused("Fill", "addOneStar");
		Assert.Equal(13, Stars);
	}
}
