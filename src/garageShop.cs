/*
 * Runs a garage screen where the player buys upgrades for four parts of the viewed car (engine,
 * turbo, brakes, gearbox), each paid for with either money or stars. openGarageShop must run
 * first: it finds the spawned car, sets the tier multiplier and re-enables the buy colliders, and
 * then updateGarageLabels works out each part's price for its current level (0 to 5) and caches it
 * in the price* fields. The hover methods write next-level previews in green on the stat labels.
 * The upgrade methods charge the cached price, change the stats on Cars, raise the level and save
 * through ES2; they then refresh the labels, push the stats onto Cars.tempCar through
 * updateCarPerformances and update the status bar. Money purchases also add a wait to Cars.carHold
 * that grows with the car's tier and the part's level.
 */
using UnityEngine;

public class garageShop : MonoBehaviour
{
    /// <summary>
    /// Price labels, one money and one stars label per part. updateGarageLabels writes them and
    /// sets them to dashes at level 5.
    /// </summary>
    public UILabel moneyEngine;
    public UILabel starsEngine;
    public UILabel moneyTurbo;
    public UILabel starsTurbo;
    public UILabel moneyBrakes;
    public UILabel starsBrakes;
    public UILabel moneyGearbox;
    public UILabel starsGearbox;
    /// <summary>
    /// Colliders of the eight buy buttons. updateGarageLabels disables a part's pair at level 5,
    /// and openGarageShop turns all eight on again.
    /// </summary>
    public Collider CmoneyEngine;
    public Collider CstarsEngine;
    public Collider CmoneyTurbo;
    public Collider CstarsTurbo;
    public Collider CmoneyBrakes;
    public Collider CstarsBrakes;
    public Collider CmoneyGearbox;
    public Collider CstarsGearbox;

    /// <summary>
    /// Level labels. The upgrade methods set them right after raising a level, and
    /// updateGarageLabels then writes the same value again.
    /// </summary>
    public UILabel engineLevel;
    public UILabel turboLevel;
    public UILabel brakesLevel;
    public UILabel gearboxLevel;

    /// <summary>
    /// Stat labels shared by all hover previews. A preview colours the values it changes green and
    /// the rest white, and updateCarPerformancesDelayed sets every one back to white.
    /// </summary>
    public UILabel power;
    public UILabel torque;
    public UILabel turbo;
    public UILabel topspeed;
    public UILabel brakes;
    public UILabel weight;
    public CarsArray Cars;
    /// <summary>
    /// Set by openGarageShop from the spawned car. Only updateGearboxStatsLabel reads them, so that
    /// preview fails until openGarageShop has run.
    /// </summary>
    public IRDSDrivetrain ird;
    public IRDSCarControllInput irc;
    /// <summary>
    /// Tweens played when the balance is below the cached price; no stat or currency changes in
    /// that case.
    /// </summary>
    public TweenAlpha MoneyAlert;
    public TweenAlpha StarsAlert;
    /// <summary>
    /// Its updateStatusBar is called as the last step of each successful purchase.
    /// </summary>
    public UserProfile userProfile;
    /// <summary>
    /// Prices for each part's current level, written by updateGarageLabels and subtracted by the
    /// upgrade methods. They hold the price of the level the player is about to buy, not the level
    /// already owned.
    /// </summary>
    private int priceMoneyEngine;
    private int priceMoneyTurbo;
    private int priceMoneyBrakes;
    private int priceMoneyGearbox;
    private int priceStarsEngine;
    private int priceStarsTurbo;
    private int priceStarsBrakes;
    private int priceStarsGearbox;
    public GameObject tempCarXX;
    /// <summary>
    /// Its check() is called whenever a money purchase starts a non-zero hold.
    /// </summary>
    public timeHandler timeHandlerGO;
    /// <summary>
    /// Price multiplier for the car's tier. openGarageShop sets it to 1.1 for tier B, 1.2 for tier
    /// A and 1 for any other tier.
    /// </summary>
    public float difTier = 1;

    /// <summary>
    /// Prepares the screen for the car now on view and must run before any hover or upgrade method.
    /// Tier letters are compared case-sensitively, so "b" falls through to the default 1. It ends
    /// with updateGarageLabels so that the prices pick up the new difTier.
    /// </summary>
    public void openGarageShop()
    {
        //Car
        ird = GameObject.Find(Cars.nameOfPrefab + "(Clone)").GetComponent<IRDSDrivetrain>();
        // Unity names an instantiated prefab copy with the suffix "(Clone)", so both lookups
        // search for the spawned car by that name. If no object has that name, Find returns null
        // and GetComponent throws.
        irc = GameObject.Find(Cars.nameOfPrefab + "(Clone)").GetComponent<IRDSCarControllInput>();
        //Car tier
        if (Cars.carTier.Equals("B")) difTier = 1.1f;
        else if (Cars.carTier.Equals("A")) difTier = 1.2f;
        else difTier = 1;
        // The buttons of another car that reached level 5 are turned on again; updateGarageLabels
        // turns off those of this car's parts at level 5.
        CmoneyEngine.enabled = CstarsEngine.enabled = true;
        CmoneyTurbo.enabled = CstarsTurbo.enabled = true;
        CmoneyBrakes.enabled = CstarsBrakes.enabled = true;
        CmoneyGearbox.enabled = CstarsGearbox.enabled = true;
        updateGarageLabels();
    }
    #region UpdateGarageWindow
    /// <summary>
    /// Rebuilds the level, price and wait labels and caches the prices in the price* fields. The
    /// upgrade methods charge the cached price* values, so this must run before any purchase and
    /// after each one.
    /// </summary>
    public void updateGarageLabels()
    {
        //Levels
        engineLevel.text = Cars.levelEngineUpgrade.ToString();
        turboLevel.text = Cars.levelTurboUpgrade.ToString();
        brakesLevel.text = Cars.levelBrakesUpgrade.ToString();
        gearboxLevel.text = Cars.levelGearboxUpgrade.ToString();
        #region Engine
        //Engine money
        if (Cars.levelEngineUpgrade == 0)
        {
            // Example of a level 0 price: carPriceMoney 100000 on a tier B car gives 100000 *
            // 0.055 * 1.1 = 6050, shown as "$ 6050". carPriceStars 50 gives 50 * 0.08 * 1.1 = 4.4,
            // which is rounded up to 5. Money is truncated by the int cast, while stars are
            // rounded up. Level 0 shows no wait because a level 0 money purchase starts none.
            moneyEngine.text = "$ " + (int)(Cars.carPriceMoney * 0.055 * difTier);
            starsEngine.text = Mathf.Ceil(Cars.carPriceStars * 0.08f * difTier).ToString();
            // The cached value repeats the label's expression rather than reading it. A rate
            // change must be made in both lines, or the amount charged will differ from the price
            // shown.
            priceMoneyEngine = (int)(Cars.carPriceMoney * 0.055 * difTier);
            priceStarsEngine = (int)Mathf.Ceil(Cars.carPriceStars * 0.08f * difTier);
        }
        else if (Cars.levelEngineUpgrade == 1)
        {
            // The wait text is all int arithmetic: timeToWait() * level - 1, then / 60 truncates
            // and + 1 is added, so Mathf.Ceil already receives a whole number. For tier C at level
            // 1: 300 * 1 - 1 = 299, 299 / 60 = 4, + 1 gives "~5 min". The seconds behind it are
            // the same ones a money purchase at this level adds to Cars.carHold.
            moneyEngine.text = "$ " + (int)(Cars.carPriceMoney * 0.120 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelEngineUpgrade - 1) / 60 + 1) + " min";
            starsEngine.text = Mathf.Ceil(Cars.carPriceStars * 0.16f * difTier).ToString();
            priceMoneyEngine = (int)(Cars.carPriceMoney * 0.12 * difTier);
            priceStarsEngine = (int)Mathf.Ceil(Cars.carPriceStars * 0.16f * difTier);
        }
        else if (Cars.levelEngineUpgrade == 2)
        {
            // Same formula at level 2, for example on a tier D car: 240 * 2 - 1 = 479, 479 / 60 =
            // 7, + 1 shows "~8 min".
            moneyEngine.text = "$ " + (int)(Cars.carPriceMoney * 0.220 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelEngineUpgrade - 1) / 60 + 1) + " min";
            starsEngine.text = Mathf.Ceil(Cars.carPriceStars * 0.25f * difTier).ToString();
            priceMoneyEngine = (int)(Cars.carPriceMoney * 0.22 * difTier);
            priceStarsEngine = (int)Mathf.Ceil(Cars.carPriceStars * 0.25f * difTier);
        }
        else if (Cars.levelEngineUpgrade == 3)
        {
            moneyEngine.text = "$ " + (int)(Cars.carPriceMoney * 0.370 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelEngineUpgrade - 1) / 60 + 1) + " min";
            starsEngine.text = Mathf.Ceil(Cars.carPriceStars * 0.36f * difTier).ToString();
            priceMoneyEngine = (int)(Cars.carPriceMoney * 0.37 * difTier);
            priceStarsEngine = (int)Mathf.Ceil(Cars.carPriceStars * 0.36f * difTier);
        }
        else if (Cars.levelEngineUpgrade == 4)
        {
            moneyEngine.text = "$ " + (int)(Cars.carPriceMoney * 0.690 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelEngineUpgrade - 1) / 60 + 1) + " min";
            starsEngine.text = Mathf.Ceil(Cars.carPriceStars * 0.28f * difTier).ToString();
            priceMoneyEngine = (int)(Cars.carPriceMoney * 0.69 * difTier);
            priceStarsEngine = (int)Mathf.Ceil(Cars.carPriceStars * 0.28f * difTier);
        }
        else if (Cars.levelEngineUpgrade == 5)
        {
            // At level 5 the part is maxed. Disabling the colliders is the only thing that stops
            // further purchases, because the upgrade methods never check the level themselves. The
            // price* fields keep their last values.
            moneyEngine.text = "- - -";
            starsEngine.text = "- -";
            CmoneyEngine.enabled = false;
            CstarsEngine.enabled = false;
        }
        #endregion
        #region Turbo
        //Turbo money
        if (Cars.levelTurboUpgrade == 0)
        {
            // Turbo uses the same scheme as the engine with its own rates. For example,
            // carPriceMoney 100000 on a tier A car costs 100000 * 0.07 * 1.2 = 8400 at level 0. As
            // with every part, a level outside 0 to 5 matches no branch and leaves that part's
            // labels, price fields and colliders unchanged.
            moneyTurbo.text = "$ " + (int)(Cars.carPriceMoney * 0.070 * difTier);
            starsTurbo.text = Mathf.Ceil(Cars.carPriceStars * 0.10f * difTier).ToString();
            priceMoneyTurbo = (int)(Cars.carPriceMoney * 0.07 * difTier);
            priceStarsTurbo = (int)Mathf.Ceil(Cars.carPriceStars * 0.1f * difTier);
        }
        else if (Cars.levelTurboUpgrade == 1)
        {
            moneyTurbo.text = "$ " + (int)(Cars.carPriceMoney * 0.150 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelTurboUpgrade - 1) / 60 + 1) + " min";
            starsTurbo.text = Mathf.Ceil(Cars.carPriceStars * 0.19f * difTier).ToString();
            priceMoneyTurbo = (int)(Cars.carPriceMoney * 0.15 * difTier);
            priceStarsTurbo = (int)Mathf.Ceil(Cars.carPriceStars * 0.19f * difTier);
        }
        else if (Cars.levelTurboUpgrade == 2)
        {
            moneyTurbo.text = "$ " + (int)(Cars.carPriceMoney * 0.270 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelTurboUpgrade - 1) / 60 + 1) + " min";
            starsTurbo.text = Mathf.Ceil(Cars.carPriceStars * 0.29f * difTier).ToString();
            priceMoneyTurbo = (int)(Cars.carPriceMoney * 0.27 * difTier);
            priceStarsTurbo = (int)Mathf.Ceil(Cars.carPriceStars * 0.29f * difTier);
        }
        else if (Cars.levelTurboUpgrade == 3)
        {
            moneyTurbo.text = "$ " + (int)(Cars.carPriceMoney * 0.400 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelTurboUpgrade - 1) / 60 + 1) + " min";
            starsTurbo.text = Mathf.Ceil(Cars.carPriceStars * 0.40f * difTier).ToString();
            priceMoneyTurbo = (int)(Cars.carPriceMoney * 0.4 * difTier);
            priceStarsTurbo = (int)Mathf.Ceil(Cars.carPriceStars * 0.4f * difTier);
        }
        else if (Cars.levelTurboUpgrade == 4)
        {
            moneyTurbo.text = "$ " + (int)(Cars.carPriceMoney * 0.790 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelTurboUpgrade - 1) / 60 + 1) + " min";
            starsTurbo.text = Mathf.Ceil(Cars.carPriceStars * 0.32f * difTier).ToString();
            priceMoneyTurbo = (int)(Cars.carPriceMoney * 0.79 * difTier);
            priceStarsTurbo = (int)Mathf.Ceil(Cars.carPriceStars * 0.32f * difTier);
        }
        else if (Cars.levelTurboUpgrade == 5)
        {
            moneyTurbo.text = "- - -";
            starsTurbo.text = "- -";
            CmoneyTurbo.enabled = false;
            CstarsTurbo.enabled = false;
        }
        #endregion
        #region Brakes
        //Brakes money
        if (Cars.levelBrakesUpgrade == 0)
        {
            // Brakes use the same scheme as the engine; only the rates differ.
            moneyBrakes.text = "$ " + (int)(Cars.carPriceMoney * 0.050 * difTier);
            starsBrakes.text = Mathf.Ceil(Cars.carPriceStars * 0.06f * difTier).ToString();
            priceMoneyBrakes = (int)(Cars.carPriceMoney * 0.05 * difTier);
            priceStarsBrakes = (int)Mathf.Ceil(Cars.carPriceStars * 0.06f * difTier);
        }
        else if (Cars.levelBrakesUpgrade == 1)
        {
            moneyBrakes.text = "$ " + (int)(Cars.carPriceMoney * 0.111 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelBrakesUpgrade - 1) / 60 + 1) + " min";
            starsBrakes.text = Mathf.Ceil(Cars.carPriceStars * 0.12f * difTier).ToString();
            priceMoneyBrakes = (int)(Cars.carPriceMoney * 0.111 * difTier);
            priceStarsBrakes = (int)Mathf.Ceil(Cars.carPriceStars * 0.12f * difTier);
        }
        else if (Cars.levelBrakesUpgrade == 2)
        {
            moneyBrakes.text = "$ " + (int)(Cars.carPriceMoney * 0.190 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelBrakesUpgrade - 1) / 60 + 1) + " min";
            starsBrakes.text = Mathf.Ceil(Cars.carPriceStars * 0.20f * difTier).ToString();
            priceMoneyBrakes = (int)(Cars.carPriceMoney * 0.19 * difTier);
            priceStarsBrakes = (int)Mathf.Ceil(Cars.carPriceStars * 0.20f * difTier);
        }
        else if (Cars.levelBrakesUpgrade == 3)
        {
            moneyBrakes.text = "$ " + (int)(Cars.carPriceMoney * 0.321 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelBrakesUpgrade - 1) / 60 + 1) + " min";
            starsBrakes.text = Mathf.Ceil(Cars.carPriceStars * 0.28f * difTier).ToString();
            priceMoneyBrakes = (int)(Cars.carPriceMoney * 0.321 * difTier);
            priceStarsBrakes = (int)Mathf.Ceil(Cars.carPriceStars * 0.28f * difTier);
        }
        else if (Cars.levelBrakesUpgrade == 4)
        {
            moneyBrakes.text = "$ " + (int)(Cars.carPriceMoney * 0.650 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelBrakesUpgrade - 1) / 60 + 1) + " min";
            starsBrakes.text = Mathf.Ceil(Cars.carPriceStars * 0.24f * difTier).ToString();
            priceMoneyBrakes = (int)(Cars.carPriceMoney * 0.650 * difTier);
            priceStarsBrakes = (int)Mathf.Ceil(Cars.carPriceStars * 0.24f * difTier);
        }
        else if (Cars.levelBrakesUpgrade == 5)
        {
            moneyBrakes.text = "- - -";
            starsBrakes.text = "- -";
            CmoneyBrakes.enabled = false;
            CstarsBrakes.enabled = false;
        }
        #endregion
        #region Gearbox
        //Gearbox money
        if (Cars.levelGearboxUpgrade == 0)
        {
            // The gearbox uses the same scheme as the engine; only the rates differ.
            moneyGearbox.text = "$ " + (int)(Cars.carPriceMoney * 0.060 * difTier);
            starsGearbox.text = Mathf.Ceil(Cars.carPriceStars * 0.09f * difTier).ToString();
            priceMoneyGearbox = (int)(Cars.carPriceMoney * 0.06 * difTier);
            priceStarsGearbox = (int)Mathf.Ceil(Cars.carPriceStars * 0.09f * difTier);
        }
        else if (Cars.levelGearboxUpgrade == 1)
        {
            moneyGearbox.text = "$ " + (int)(Cars.carPriceMoney * 0.139 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelGearboxUpgrade - 1) / 60 + 1) + " min";
            starsGearbox.text = Mathf.Ceil(Cars.carPriceStars * 0.17f * difTier).ToString();
            priceMoneyGearbox = (int)(Cars.carPriceMoney * 0.139 * difTier);
            priceStarsGearbox = (int)Mathf.Ceil(Cars.carPriceStars * 0.17f * difTier);
        }
        else if (Cars.levelGearboxUpgrade == 2)
        {
            // Writes the computed money price to the Unity console. It has no effect on the label
            // or on the cached price.
            print((int)(Cars.carPriceMoney * 0.258 * difTier));
            moneyGearbox.text = "$ " + (int)(Cars.carPriceMoney * 0.258 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelGearboxUpgrade - 1) / 60 + 1) + " min";
            starsGearbox.text = Mathf.Ceil(Cars.carPriceStars * 0.252f * difTier).ToString();
            priceMoneyGearbox = (int)(Cars.carPriceMoney * 0.258 * difTier);
            priceStarsGearbox = (int)Mathf.Ceil(Cars.carPriceStars * 0.252f * difTier);
        }
        else if (Cars.levelGearboxUpgrade == 3)
        {
            print((int)(Cars.carPriceMoney * 0.258 * difTier));
            moneyGearbox.text = "$ " + (int)(Cars.carPriceMoney * 0.388 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelGearboxUpgrade - 1) / 60 + 1) + " min";
            starsGearbox.text = Mathf.Ceil(Cars.carPriceStars * 0.35f * difTier).ToString();
            priceMoneyGearbox = (int)(Cars.carPriceMoney * 0.388 * difTier);
            priceStarsGearbox = (int)Mathf.Ceil(Cars.carPriceStars * 0.35f * difTier);
        }
        else if (Cars.levelGearboxUpgrade == 4)
        {
            moneyGearbox.text = "$ " + (int)(Cars.carPriceMoney * 0.670 * difTier) + "\n ~" + Mathf.Ceil((timeToWait() * Cars.levelGearboxUpgrade - 1) / 60 + 1) + " min";
            starsGearbox.text = Mathf.Ceil(Cars.carPriceStars * 0.27f * difTier).ToString();
            priceMoneyGearbox = (int)(Cars.carPriceMoney * 0.67 * difTier);
            priceStarsGearbox = (int)Mathf.Ceil(Cars.carPriceStars * 0.27f * difTier);
        }
        else if (Cars.levelGearboxUpgrade == 5)
        {
            moneyGearbox.text = "- - -";
            starsGearbox.text = "- -";
            CmoneyGearbox.enabled = false;
            CstarsGearbox.enabled = false;
        }
        #endregion
    }
    #endregion
    #region UpdateLabelsAtHover
    /// <summary>
    /// Previews the engine stats the next level would give. At level 5 it changes nothing, so the
    /// labels keep whatever they last showed. The formulas repeat those in the engine upgrade
    /// methods, so a preview matches the result apart from rounding.
    /// </summary>
    public void updateEngineStatsLabel()
    {
        if (Cars.levelEngineUpgrade < 5)
        {
            turbo.color = Color.white;
            topspeed.color = Color.white;
            brakes.color = Color.white;
            // Runs before the green values are written, so it cannot overwrite the preview.
            Cars.carTechincLabels();
            weight.color = Color.green;
            power.color = Color.green;
            // Power factor is 1 + (level + 4) / 90, and the float cast keeps the division
            // fractional. The value is treated as watts: dividing by 1000 gives kW, and 1.341 is
            // hp per kW. Power 150000 at level 0: 150000 * 1.0444 = 156667, then / 1000 * 1.341 =
            // 210 hp.
            power.text = ((int)(((Cars.power * (1 + ((float)(Cars.levelEngineUpgrade + 4) / 90)) / 1000f) * 1.341))) + "hp";
            // The same weight reduction that the engine upgrade applies.
            weight.text = (Cars.weight - Cars.weight / 30) + "kg";
            torque.color = Color.green;
            // 0.737562 converts Nm to lb-ft. Torque 300 at level 0: 300 * (1 + 4 / 70) = 317.14,
            // so metric shows 318 Nm and imperial shows ceil(233.9) = 234 Lb-ft.
            if (Settings.digitalUnits == "Imperial")
                torque.text = Mathf.Ceil(Cars.torque * (1 + ((float)(Cars.levelEngineUpgrade + 4) / 70))*0.737562f) + " Lb-ft";
            else
                torque.text = Mathf.Ceil(Cars.torque * (1 + ((float)(Cars.levelEngineUpgrade + 4) / 70))) + " Nm";
        }

    }

    /// <summary>
    /// Previews the turbo pressure of the next level, and does nothing at level 5.
    /// </summary>
    public void updateTurboStatsLabel()
    {
        if (Cars.levelTurboUpgrade < 5)
        {
            torque.color = Color.white;
            topspeed.color = Color.white;
            brakes.color = Color.white;
            weight.color = Color.white;
            power.color = Color.white;
            Cars.carTechincLabels();
            turbo.color = Color.green;
            // levelTurboUpgrade / 2 is integer division done before the float cast, so the step is
            // +1 at levels 0 and 1, +2 at levels 2 and 3, and +3 at level 4. For example, turbo 10
            // at level 3 previews 10 + 1 + 1 = 12 PSI.
            turbo.text = Mathf.Ceil(Cars.turbo + ((float)(Cars.levelTurboUpgrade / 2) + 1)) + " PSI";
        }
    }

    /// <summary>
    /// Previews the brakes and weight of the next level, and does nothing at level 5.
    /// </summary>
    public void updateBrakesStatsLabel()
    {
        if (Cars.levelBrakesUpgrade < 5)
        {
            torque.color = Color.white;
            topspeed.color = Color.white;
            power.color = Color.white;
            turbo.color = Color.white;
            Cars.carTechincLabels();
            brakes.color = Color.green;
            weight.color = Color.green;
            // The same weight reduction (one sixtieth) that the brakes upgrade applies.
            weight.text = (Cars.weight - Cars.weight / 60) + "kg";
            // Each brake value grows by a thirty-fifth of itself times (level + 1); the three are
            // then summed and divided by 8 for one shown figure. With front, rear and hand brake
            // all 3500 at level 0: 3500 + 100 * 1 = 3600 each, 10800 / 8 = 1350 Nm. Imperial
            // multiplies by 0.737562 (Nm to lb-ft).
            if (Settings.digitalUnits == "Imperial")
                brakes.text = (((Cars.frontBrake + ((Cars.frontBrake / 35)) * (Cars.levelBrakesUpgrade + 1) + (Cars.rearBrake + (Cars.rearBrake / 35) * (Cars.levelBrakesUpgrade + 1)) + (Cars.handBrake + (Cars.handBrake / 35) * (Cars.levelBrakesUpgrade + 1))) / 8)*0.737562) + " Lb-ft";
            else
                brakes.text = (((Cars.frontBrake + ((Cars.frontBrake / 35)) * (Cars.levelBrakesUpgrade + 1) + (Cars.rearBrake + (Cars.rearBrake / 35) * (Cars.levelBrakesUpgrade + 1)) + (Cars.handBrake + (Cars.handBrake / 35) * (Cars.levelBrakesUpgrade + 1))) / 8)) + " Nm";
        }
    }

    /// <summary>
    /// Previews the top speed and weight of the next gearbox level, and does nothing at level 5. It
    /// reads ird and irc, which openGarageShop sets.
    /// </summary>
    public void updateGearboxStatsLabel()
    {
        if (Cars.levelGearboxUpgrade < 5)
        {
            torque.color = Color.white;
            brakes.color = Color.white;
            power.color = Color.white;
            turbo.color = Color.white;
            Cars.carTechincLabels();
            topspeed.color = Color.green;
            weight.color = Color.green;
            // The same weight reduction (one fiftieth) that the gearbox upgrade applies.
            weight.text = (Cars.weight - Cars.weight / 50) + "kg";
            // Top speed is max RPM divided by (final drive minus the next step) times the last
            // gear ratio, which gives wheel RPM. That is multiplied by the circumference of wheel
            // 0 (2πr), then * 60 / 1000 turns per-minute distance into per-hour thousands. For
            // example, max RPM 7000, final drive 3.5, last gear 0.8 and radius 0.33: 7000 / (3.45
            // * 0.8) = 2536 RPM, * 2.073 * 60 / 1000 = 315 km/h. Imperial multiplies by 0.6213 and
            // rounds up to 197 mph. Metric truncates through the int cast.
            if (Settings.digitalUnits == "Imperial")
                topspeed.text = Mathf.Ceil(ird.GetMaxRPM() / ((ird.GetFinalDriveRatio() - (0.05f * (Cars.levelGearboxUpgrade + 1))) * ird.GetGearRatios()[ird.GetGearRatios().Length - 1]) * irc.GetIRDSWheels()[0].GetRadius() * 2 * 3.1415926f * 60 / 1000 * 0.6213f) + " mph";
            else
                topspeed.text = ((int)(ird.GetMaxRPM() / ((ird.GetFinalDriveRatio() - (0.05 * (Cars.levelGearboxUpgrade + 1))) * ird.GetGearRatios()[ird.GetGearRatios().Length - 1]) * irc.GetIRDSWheels()[0].GetRadius() * 2 * 3.1415926f * 60 / 1000.0)) + " km/h";
        }
    }
    #endregion
    #region Perform Upgrade
    /// <summary>
    /// Buys the next engine level with money. A hold is counted from the current hold's end if that
    /// is still in the future, otherwise from Settings.time(). It lasts timeToWait() * level - 1,
    /// using the level before the upgrade. The stats, level and balance then change in memory,
    /// every changed value is saved, and the screen and car are refreshed.
    /// </summary>
    public void upgradeEngineWithMoney()
    {
        // The stored balance goes through Settings.decripteazaL before it is compared. A shortfall
        // only shows the alert.
        if (Settings.decripteazaL(UserProfile.bani) < priceMoneyEngine)
        {
            MoneyAlert.enabled = true;
            MoneyAlert.PlayForward();
            backButton.escAlertMoney1();
        }
        else
        {
            //TimeHold
            if (Cars.carHold > Settings.time())
                Cars.carHold = Cars.carHold + (timeToWait() * Cars.levelEngineUpgrade - 1);
            else
                Cars.carHold = Settings.time() + (timeToWait() * Cars.levelEngineUpgrade - 1);
            //check if still need to tame-out time
            if (timeToWait() * Cars.levelEngineUpgrade - 1 > 0)
            {
                // At level 0 the wait is 0 * t - 1 = -1, so the first upgrade sets no "Upgrading
                // time" text and does not call check().
                Cars.carHoldText = "Upgrading time";
                timeHandlerGO.check();
            }
            // Uses the level before the increment below, which makes the result match the hover
            // preview. Power 150000 at level 0 becomes (int)(150000 * 1.0444) = 156666, and torque
            // 300 becomes ceil(317.14) = 318.
            Cars.power = (int)(Cars.power * (1 + ((float)(Cars.levelEngineUpgrade + 4) / 90)));
            Cars.torque = (int)Mathf.Ceil(Cars.torque * (1 + ((float)(Cars.levelEngineUpgrade + 4) / 70)));
            Cars.powerRPM -= 50;
            Cars.torqueRPM -= 50;
            Cars.weight -= (Cars.weight / 30);
            // The increment must come after the stat formulas, which read the old level, and
            // before updateGarageLabels, which then prices the following level.
            Cars.levelEngineUpgrade += 1;
            engineLevel.text = Cars.levelEngineUpgrade.ToString();
            // Subtracts the cached price of the level just bought and stores the new balance back
            // through Settings.cripteazaL.
            UserProfile.bani = Settings.cripteazaL(Settings.decripteazaL(UserProfile.bani) - priceMoneyEngine);
            //Save
            ES2.Save(Cars.carHold, "carHold_" + CarsArray.currentGarageViewCar);
            // Per-car keys append CarsArray.currentGarageViewCar, so each car keeps its own saved
            // stats. The balance is saved under the single key "Bani".
            ES2.Save(Cars.carHoldText, "carHoldText_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.weight, "CarWeight_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.power, "CarPower_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.powerRPM, "CarPowerRPM_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.torque, "CarTorque_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.torqueRPM, "CarTorqueRPM_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.levelEngineUpgrade, "levelEngineUpgrade_" + CarsArray.currentGarageViewCar);
            ES2.Save(UserProfile.bani, "Bani");
            // Labels come first, so the new prices are cached and the colliders are disabled at
            // level 5. The stats are then pushed onto Cars.tempCar, and the status bar goes last.
            updateGarageLabels();
            updateCarPerformances();
            userProfile.updateStatusBar();
        }
    }

    /// <summary>
    /// The stars version of the engine upgrade. It applies the same stat changes but starts no
    /// hold. Stars go through Settings.decripteaza and Settings.cripteaza and are saved under
    /// "Stars".
    /// </summary>
    public void upgradeEngineWithStars()
    {
        if (Settings.decripteaza(UserProfile.stars) < priceStarsEngine)
        {
            StarsAlert.enabled = true;
            StarsAlert.PlayForward();
            backButton.escAlertStars1();
        }
        else
        {
            Cars.power = (int)(Cars.power * (1 + ((float)(Cars.levelEngineUpgrade + 4) / 90)));
            Cars.torque = (int)Mathf.Ceil(Cars.torque * (1 + ((float)(Cars.levelEngineUpgrade + 4) / 70)));
            Cars.powerRPM -= 50;
            Cars.torqueRPM -= 50;
            Cars.weight -= (Cars.weight / 30);
            Cars.levelEngineUpgrade += 1;
            engineLevel.text = Cars.levelEngineUpgrade.ToString();
            UserProfile.stars = Settings.cripteaza(Settings.decripteaza(UserProfile.stars) - priceStarsEngine);
            //Save
            ES2.Save(UserProfile.stars, "Stars");
            ES2.Save(Cars.weight, "CarWeight_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.power, "CarPower_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.powerRPM, "CarPowerRPM_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.torque, "CarTorque_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.torqueRPM, "CarTorqueRPM_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.levelEngineUpgrade, "levelEngineUpgrade_" + CarsArray.currentGarageViewCar);
            updateGarageLabels();
            updateCarPerformances();
            userProfile.updateStatusBar();
        }
    }

    /// <summary>
    /// Buys the next turbo level with money, following the same steps as the engine. The hold sum
    /// has no parentheses here, but + and - are evaluated left to right, so the result is the same.
    /// </summary>
    public void upgradeTurboWithMoney()
    {
        if (Settings.decripteazaL(UserProfile.bani) < priceMoneyTurbo)
        {
            MoneyAlert.enabled = true;
            MoneyAlert.PlayForward();
            backButton.escAlertMoney1();
        }
        else
        {
            //TimeHold
            if (Cars.carHold > Settings.time())
                Cars.carHold = Cars.carHold + timeToWait() * Cars.levelTurboUpgrade - 1;
            else
                Cars.carHold = Settings.time() + timeToWait() * Cars.levelTurboUpgrade - 1;
            //check if still need to tame-out time
            if (timeToWait() * Cars.levelTurboUpgrade - 1 > 0)
            {
                Cars.carHoldText = "Upgrading time";
                timeHandlerGO.check();
            }
            // The turbo RPM is set to the car's current torque RPM before the pressure rises.
            Cars.turboRPM = Cars.torqueRPM;
            // The same integer-division step as the hover preview: turbo 10 at level 3 becomes 12
            // after this purchase.
            Cars.turbo = Mathf.Ceil(Cars.turbo + (Cars.levelTurboUpgrade / 2 + 1));
            Cars.levelTurboUpgrade += 1;
            turboLevel.text = Cars.levelTurboUpgrade.ToString();
            UserProfile.bani = Settings.cripteazaL(Settings.decripteazaL(UserProfile.bani) - priceMoneyTurbo);
            //Save
            ES2.Save(Cars.carHold, "carHold_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.carHoldText, "carHoldText_" + CarsArray.currentGarageViewCar);
            ES2.Save(UserProfile.bani, "Bani");
            ES2.Save(Cars.turbo, "CarTurbo_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.turboRPM, "CarTurboRPM_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.levelTurboUpgrade, "levelTurboUpgrade_" + CarsArray.currentGarageViewCar);
            updateGarageLabels();
            updateCarPerformances();
            userProfile.updateStatusBar();
        }
    }

    /// <summary>
    /// The stars version of the turbo upgrade, with no hold.
    /// </summary>
    public void upgradeTurboWithStars()
    {
        if (Settings.decripteaza(UserProfile.stars) < priceStarsTurbo)
        {
            StarsAlert.enabled = true;
            StarsAlert.PlayForward();
            backButton.escAlertStars1();
        }
        else
        {
            Cars.turboRPM = Cars.torqueRPM;
            Cars.turbo = Mathf.Ceil(Cars.turbo + (Cars.levelTurboUpgrade / 2 + 1));
            Cars.levelTurboUpgrade += 1;
            turboLevel.text = Cars.levelTurboUpgrade.ToString();
            UserProfile.stars = Settings.cripteaza(Settings.decripteaza(UserProfile.stars) - priceStarsTurbo);
            //Save
            ES2.Save(UserProfile.stars, "Stars");
            ES2.Save(Cars.turbo, "CarTurbo_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.turboRPM, "CarTurboRPM_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.levelTurboUpgrade, "levelTurboUpgrade_" + CarsArray.currentGarageViewCar);
            updateGarageLabels();
            updateCarPerformances();
            userProfile.updateStatusBar();
        }
    }

    /// <summary>
    /// Buys the next brakes level with money, following the same steps and hold rules as the
    /// engine.
    /// </summary>
    public void upgradeBrakesWithMoney()
    {
        if (Settings.decripteazaL(UserProfile.bani) < priceMoneyBrakes)
        {
            MoneyAlert.enabled = true;
            MoneyAlert.PlayForward();
            backButton.escAlertMoney1();
        }
        else
        {
            //TimeHold
            if (Cars.carHold > Settings.time())
                Cars.carHold = Cars.carHold + timeToWait() * Cars.levelBrakesUpgrade - 1;
            else
                Cars.carHold = Settings.time() + timeToWait() * Cars.levelBrakesUpgrade - 1;
            //check if still need to tame-out time
            if (timeToWait() * Cars.levelBrakesUpgrade - 1 > 0)
            {
                Cars.carHoldText = "Upgrading time";
                timeHandlerGO.check();
            }
            // Removes a sixtieth of the weight on every brakes upgrade.
            Cars.weight -= (Cars.weight / 60);
            // Each brake grows by a thirty-fifth of its current value times (old level + 1), so
            // the gain compounds. A brake of 3500 becomes 3600 at level 0, then 3600 + 102 * 2 =
            // 3804 at level 1 if the division truncates.
            Cars.frontBrake = Cars.frontBrake + (Cars.frontBrake / 35) * (Cars.levelBrakesUpgrade + 1);
            Cars.rearBrake = Cars.rearBrake + (Cars.rearBrake / 35) * (Cars.levelBrakesUpgrade + 1);
            Cars.handBrake = Cars.handBrake + (Cars.handBrake / 35) * (Cars.levelBrakesUpgrade + 1);
            Cars.levelBrakesUpgrade += 1;
            brakesLevel.text = Cars.levelBrakesUpgrade.ToString();
            UserProfile.bani = Settings.cripteazaL(Settings.decripteazaL(UserProfile.bani) - priceMoneyBrakes);
            //Save
            ES2.Save(Cars.carHold, "carHold_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.carHoldText, "carHoldText_" + CarsArray.currentGarageViewCar);
            ES2.Save(UserProfile.bani, "Bani");
            ES2.Save(Cars.weight, "CarWeight_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.frontBrake, "CarFrontBrake_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.rearBrake, "CarRearBrake_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.handBrake, "CarHandBrake_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.levelBrakesUpgrade, "levelBrakesUpgrade_" + CarsArray.currentGarageViewCar);
            updateGarageLabels();
            updateCarPerformances();
            userProfile.updateStatusBar();
        }
    }

    /// <summary>
    /// The stars version of the brakes upgrade.
    /// </summary>
    public void upgradeBrakesWithStars()
    {
        if (Settings.decripteaza(UserProfile.stars) < priceStarsBrakes)
        {
            StarsAlert.enabled = true;
            StarsAlert.PlayForward();
            backButton.escAlertStars1();
        }
        else
        {
            //TimeHold
            Cars.carHold = Settings.time() + timeToWait() * Cars.levelBrakesUpgrade - 1;
            Cars.weight -= (Cars.weight / 60);
            Cars.frontBrake = Cars.frontBrake + (Cars.frontBrake / 35) * (Cars.levelBrakesUpgrade + 1);
            Cars.rearBrake = Cars.rearBrake + (Cars.rearBrake / 35) * (Cars.levelBrakesUpgrade + 1);
            Cars.handBrake = Cars.handBrake + (Cars.handBrake / 35) * (Cars.levelBrakesUpgrade + 1);
            Cars.levelBrakesUpgrade += 1;
            brakesLevel.text = Cars.levelBrakesUpgrade.ToString();
            UserProfile.stars = Settings.cripteaza(Settings.decripteaza(UserProfile.stars) - priceStarsBrakes);
            //Save
            ES2.Save(UserProfile.stars, "Stars");
            ES2.Save(Cars.weight, "CarWeight_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.frontBrake, "CarFrontBrake_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.rearBrake, "CarRearBrake_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.handBrake, "CarHandBrake_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.levelBrakesUpgrade, "levelBrakesUpgrade_" + CarsArray.currentGarageViewCar);
            updateGarageLabels();
            updateCarPerformances();
            userProfile.updateStatusBar();
        }
    }

    /// <summary>
    /// Buys the next gearbox level with money, following the same steps and hold rules as the
    /// engine.
    /// </summary>
    public void upgradeGearboxWithMoney()
    {
        if (Settings.decripteazaL(UserProfile.bani) < priceMoneyGearbox)
        {
            MoneyAlert.enabled = true;
            MoneyAlert.PlayForward();
            backButton.escAlertMoney1();
        }
        else
        {
            //TimeHold
            if (Cars.carHold > Settings.time())
                Cars.carHold = Cars.carHold + (timeToWait() * Cars.levelGearboxUpgrade - 1);
            else
                Cars.carHold = Settings.time() + (timeToWait() * Cars.levelGearboxUpgrade - 1);
            //check if still need to tame-out time
            if (timeToWait() * Cars.levelGearboxUpgrade - 1 > 0)
            {
                Cars.carHoldText = "Upgrading time";
                timeHandlerGO.check();
            }
            Cars.weight -= (Cars.weight / 50);
            // Lowers the final drive ratio by 0.05 * (old level + 1): 0.05, 0.10, 0.15, 0.20, then
            // 0.25. Across all five levels that totals 0.75, so 3.5 ends at 2.75.
            Cars.finalDriveRatio = Cars.finalDriveRatio - (0.05f * (Cars.levelGearboxUpgrade + 1));
            // Lowered by 0.1 on every upgrade, but never below 0.1.
            Cars.carSpeedShift -= 0.1f;
            if (Cars.carSpeedShift < 0.1f)
                Cars.carSpeedShift = 0.1f;
            // Both RPM values drop by 25 per gearbox level; the engine upgrade drops them by 50.
            Cars.powerRPM -= 25;
            Cars.torqueRPM -= 25;
            Cars.levelGearboxUpgrade += 1;
            gearboxLevel.text = Cars.levelGearboxUpgrade.ToString();
            UserProfile.bani = Settings.cripteazaL(Settings.decripteazaL(UserProfile.bani) - priceMoneyGearbox);
            //Save
            ES2.Save(Cars.carHold, "carHold_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.carHoldText, "carHoldText_" + CarsArray.currentGarageViewCar);
            ES2.Save(UserProfile.bani, "Bani");
            ES2.Save(Cars.weight, "CarWeight_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.powerRPM, "CarPowerRPM_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.torqueRPM, "CarTorqueRPM_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.carSpeedShift, "CarSpeedShift_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.finalDriveRatio, "CarFinalDriveRatio_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.levelGearboxUpgrade, "levelGearboxUpgrade_" + CarsArray.currentGarageViewCar);
            updateGarageLabels();
            updateCarPerformances();
            userProfile.updateStatusBar();
        }
    }

    /// <summary>
    /// The stars version of the gearbox upgrade, with no hold.
    /// </summary>
    public void upgradeGearboxWithStars()
    {
        if (Settings.decripteaza(UserProfile.stars) < priceStarsGearbox)
        {
            StarsAlert.enabled = true;
            StarsAlert.PlayForward();
            backButton.escAlertStars1();
        }
        else
        {
            Cars.weight -= (Cars.weight / 50);
            Cars.finalDriveRatio = Cars.finalDriveRatio - (0.05f * (Cars.levelGearboxUpgrade + 1));
            Cars.carSpeedShift -= 0.1f;
            if (Cars.carSpeedShift < 0.1f)
                Cars.carSpeedShift = 0.1f;
            Cars.powerRPM -= 25;
            Cars.torqueRPM -= 25;
            Cars.levelGearboxUpgrade += 1;
            gearboxLevel.text = Cars.levelGearboxUpgrade.ToString();
            UserProfile.stars = Settings.cripteaza(Settings.decripteaza(UserProfile.stars) - priceStarsGearbox);
            //Save
            ES2.Save(UserProfile.stars, "Stars");
            ES2.Save(Cars.weight, "CarWeight_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.powerRPM, "CarPowerRPM_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.torqueRPM, "CarTorqueRPM_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.carSpeedShift, "CarSpeedShift_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.finalDriveRatio, "CarFinalDriveRatio_" + CarsArray.currentGarageViewCar);
            ES2.Save(Cars.levelGearboxUpgrade, "levelGearboxUpgrade_" + CarsArray.currentGarageViewCar);
            updateGarageLabels();
            updateCarPerformances();
            userProfile.updateStatusBar();
        }
    }
    #endregion
    /// <summary>
    /// Returns the base wait per level in seconds: 120 for tier F, rising by 60 per tier up to 420
    /// for tier A. The labels divide this by 60 to show minutes, and money purchases add it to
    /// Settings.time().
    /// </summary>
    private int timeToWait()
    {
        int t = 0;
        // String == is an ordinal, case-sensitive comparison. A tier outside F to A returns 0, so
        // money purchases on that car start no "Upgrading time" hold.
        if (Cars.carTier == "F")
            t = 120;
        else if (Cars.carTier == "E")
            t = 180;
        else if (Cars.carTier == "D")
            t = 240;
        else if (Cars.carTier == "C")
            t = 300;
        else if (Cars.carTier == "B")
            t = 360;
        else if (Cars.carTier == "A")
            t = 420;
        return t;
    }

    /// <summary>
    /// Copies the stats held on Cars onto the components of Cars.tempCar: the drivetrain, the
    /// input, two wheels and the Rigidbody. It then schedules the stat labels to be reset.
    /// </summary>
    public void updateCarPerformances()
    {
        IRDSCarControllInput input = Cars.tempCar.GetComponent<IRDSCarControllInput>();
        IRDSDrivetrain drivetrain = Cars.tempCar.GetComponent<IRDSDrivetrain>();
        drivetrain.SetMaxPower(Cars.power);
        drivetrain.SetPowerRPM(Cars.powerRPM);
        drivetrain.SetMaxTorque(Cars.torque);
        drivetrain.SetTorqueRPM(Cars.torqueRPM);
        drivetrain.SetTurboPSI(Cars.turbo);
        drivetrain.SetTurboRPM(Cars.turboRPM);
        drivetrain.SetFinalDriveRatio(Cars.finalDriveRatio);
        input.Y = Cars.carSpeedShift;
        // Wheel 0 receives the rear brake and the handbrake, and wheel 1 the front brake. No other
        // wheel in the array is set here.
        input.GetIRDSWheels()[0].SetBrakeFrictionTorque(Cars.rearBrake);
        input.GetIRDSWheels()[1].SetBrakeFrictionTorque(Cars.frontBrake);
        input.GetIRDSWheels()[0].SetHandBrakeFrictionTorque(Cars.handBrake);
        // Rigidbody.mass is the physics mass, so weight upgrades change how the car handles.
        Cars.tempCar.GetComponent<Rigidbody>().mass = Cars.weight;
        // The method is called by its name as a string, so renaming it breaks this call without a
        // compile error. It first runs about 0.1 s later and then cancels itself, so it runs once
        // even though the call repeats. Several quick purchases start several repeats, and the
        // first run cancels them all.
        InvokeRepeating("updateCarPerformancesDelayed", 0.1f, 0.2f);
    }
    /// <summary>
    /// Clears every green hover colour back to white and then calls Cars.carTechincLabels so the
    /// labels follow the upgraded Cars values.
    /// </summary>
    private void updateCarPerformancesDelayed()
    {
        torque.color = Color.white;
        topspeed.color = Color.white;
        brakes.color = Color.white;
        weight.color = Color.white;
        power.color = Color.white;
        turbo.color = Color.white;
        Cars.carTechincLabels();
        // Stops the repeat started by InvokeRepeating, which keeps this method to a single run.
        CancelInvoke("updateCarPerformancesDelayed");
    }

}
