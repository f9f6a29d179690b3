/*
 * Runs a car showroom. It shows one car at a time, loaded from Resources by name from prefabs and
 * placed at carPosGarage, and it puts that car's drivetrain, wheel, rigidbody and carDetails
 * values on labels. openDealder picks the first non-empty prefab entry. viewNextCar and
 * viewPreviewsCar step viewCar past empty entries and then call changeCar, which swaps the
 * displayed car and caches its components in tempCar, tempCarControl, tempDrivetrain and
 * tempCarDet. The buy methods read those cached components, so changeCar must have run before
 * either is called. Delayed invokes update the arrow buttons and later freeze the spawned car
 * fully.
 */
using UnityEngine;

public class carDealerCars : MonoBehaviour {

    /// <summary>
    /// Car prefab names, loaded from the "Cars/" folder under Resources; an empty string marks a
    /// slot that navigation skips.
    /// </summary>
    public string[] prefabs;

    /// <summary>
    /// Index into prefabs of the car on display; the buy methods also use it as the name of the
    /// purchased car.
    /// </summary>
    public int viewCar;
    public Transform carPosGarage;

    public BoxCollider LeftCollider;
    public BoxCollider RightCollider;

    public UITexture LeftTexture;
    public UITexture RightTexture;

    public UILabel UIpower;
    public UILabel UIMasinaCumparata1;
    public UILabel UItorque;
    public UILabel UIturbo;
    public UILabel UItopspeed;
    public UILabel UIbrakes;
    public UILabel UIWeight;
    public UILabel UItraction;

    public UILabel UIpricemoney;
    public UILabel UIpricestars;
    public UILabel UItier;

    carDetails tempCarDet;

    public TweenAlpha moneyPanel;
    public TweenAlpha starsPanel;
    public TweenAlpha finishPanel;

    IRDSCarControllInput tempCarControl;
    IRDSDrivetrain tempDrivetrain;

    public CarsArray car;
    public UserProfile userProf;

    int firstCandidate;
    GameObject tempCar;

    public openGameObject openGO;
    /// <summary>
    /// Resets to index 0 and advances to the first non-empty prefab name, so an empty first slot is
    /// skipped before the car is spawned.
    /// </summary>
    public void openDealder()
    {
        viewCar = 0;
        staticVars.inCarDealer = true;

        while (prefabs[viewCar].Equals(string.Empty))
        {
            viewCar++;
        }
        changeCar();
    }

    public void viewNextCar()
    {
        // firstCandidate keeps the first candidate index, so hitting the end of the list falls
        // back to the car shown before it instead of indexing out of range.
        firstCandidate = ++viewCar;
        // Example with prefabs {"a", "b", ""} and viewCar 1: viewCar becomes 2, that entry is
        // empty, viewCar then reaches 3, which equals Length, so it falls back to 2 - 1 = 1.
        while (prefabs[viewCar].Equals(string.Empty))
        {
            viewCar++;
            if (viewCar == prefabs.Length)
            {
                viewCar = firstCandidate - 1;
                break;
            }
        }
        // Runs inspectPrevNextButt once after 0.2 seconds, because that method cancels its own
        // repeat at the end.
        InvokeRepeating("inspectPrevNextButt", 0.2f, 1);
        changeCar();
    }

    public void viewPreviewsCar()
    {
        // Mirror of viewNextCar: stepping below index zero falls back to the car shown before.
        firstCandidate = --viewCar;
        while (prefabs[viewCar].Equals(string.Empty))
        {
            viewCar--;
            // Example with prefabs {"", "a", "b"} and viewCar 2: viewCar becomes 1, "a" is not
            // empty, so the loop never runs and car 1 is shown.
            if (viewCar == -1)
            {
                viewCar = firstCandidate + 1;
                break;
            }
        }
        InvokeRepeating("inspectPrevNextButt", 0.2f, 1);
        changeCar();
    }

    public void changeCar()
    {
        // The az object is reached through the Player's IRDSCarControllerAI component, so it is
        // destroyed before the Player object itself.
        if (GameObject.FindGameObjectWithTag("Player"))
        {
           Destroy(GameObject.FindGameObjectWithTag("Player").GetComponent<IRDSCarControllerAI>().az.gameObject);
        }

        Resources.UnloadUnusedAssets();
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        Resources.UnloadUnusedAssets();
        tempCar = (GameObject)Instantiate(Resources.Load("Cars/" + prefabs[viewCar]));
        // Only rotation is frozen at first; position stays free until freezePosToo runs 5 seconds
        // later and switches to FreezeAll.
        tempCar.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        InvokeRepeating("freezePosToo", 5f, 3f);

        tempCarControl = tempCar.GetComponent<IRDSCarControllInput>();
        tempDrivetrain = tempCar.GetComponent<IRDSDrivetrain>();
        tempCarDet = tempCar.GetComponent<carDetails>();
        tempCar.GetComponent<Transform>().position = carPosGarage.position;
        tempCar.GetComponent<Transform>().rotation = carPosGarage.rotation;

        // Sums wheel 0's brake and handbrake torque with wheel 1's brake torque; UIbrakes shows
        // this sum divided by 8 and truncated.
        float tempBrakeTorque = tempCarControl.GetIRDSWheels()[0].GetBrakeFrictionTorque() + tempCarControl.GetIRDSWheels()[0].GetHandBrakeFrictionTorque() + tempCarControl.GetIRDSWheels()[1].GetBrakeFrictionTorque();

        UIturbo.text = tempDrivetrain.GetPSI().ToString("F1") + " PSI";
        UItraction.text = tempDrivetrain.GetDrivetrain();
        // GetMaxPower is treated as watts: dividing by 1000 gives kW and 1.341 converts that to
        // horsepower, e.g. 150000 gives 150 × 1.341 = 201.15, shown as 201 hp.
        UIpower.text = ((int)(tempDrivetrain.GetMaxPower() / 1000f * 1.341)).ToString() + " hp";
        UIbrakes.text = ((int)(tempBrakeTorque / 8)).ToString() + " Nm";
        UItorque.text = ((int)tempDrivetrain.GetMaxTorque()).ToString() + " Nm";
        // Max RPM divided by final drive times the last gear ratio gives wheel rpm; times the
        // circumference 2πr gives metres per minute, then ×60/1000 gives km/h. Example: 7000 / (4
        // × 0.8) = 2187.5 rpm, × 1.885 m (r = 0.3) ≈ 4123 m/min, × 60 / 1000 ≈ 247.4, ceiled to
        // 248 km/h.
        UItopspeed.text = (Mathf.Ceil((tempDrivetrain.GetMaxRPM() / (tempDrivetrain.GetFinalDriveRatio() * tempDrivetrain.GetGearRatios()[tempDrivetrain.GetGearRatios().Length - 1])) * tempCarControl.GetIRDSWheels()[0].GetRadius() * 2f * Mathf.PI * 60f / 1000f)).ToString() + " km/h";
        UIWeight.text = ((int)tempCar.GetComponent<Rigidbody>().mass).ToString() + " kg";
        UItier.text = tempCarDet.tier;
        UIpricemoney.text = tempCarDet.moneyPrice.ToString("N0");
        UIpricestars.text = tempCarDet.starsPrice.ToString();
    }

    /// <summary>
    /// Greys out and disables the right arrow when viewCar is 18 and the left arrow when it is 0,
    /// and restores both otherwise; the CancelInvoke at the end makes each InvokeRepeating call run
    /// this only once.
    /// </summary>
    void inspectPrevNextButt()
    {
        if (viewCar == 18)
        {
            RightTexture.color = Color.grey;
            RightCollider.enabled = false;
        }
        else
        {
            RightTexture.color = Color.white;
            RightCollider.enabled = true;
        }

        if (viewCar == 0)
        {
            LeftTexture.color = Color.grey;
            LeftCollider.enabled = false;
        }
        else
        {
            LeftTexture.color = Color.white;
            LeftCollider.enabled = true;
        }

        CancelInvoke("inspectPrevNextButt");
    }

    public void buyWithMoney()
    {
        // The balance is stored encoded, so decripteazaL turns UserProfile.bani into a number
        // before the comparison; a price equal to the balance is accepted.
        if (tempCarDet.moneyPrice > Settings.decripteazaL(UserProfile.bani))
        {
            moneyPanel.PlayForward();
            backButton.escAlertMoney2();
        }
        else
        {
            UIMasinaCumparata1.text = "You have bought the car. \n";
            // With no cars owned yet, minutesETA on the displayed car's carDetails is set to zero,
            // so the arrival value passed to addNewCar below is just Settings.time(); otherwise
            // the wait message is added.
            if (car.noOfCars == 0)
            {
                tempCarDet.minutesETA = 0;
            }
            else
            {
                UIMasinaCumparata1.text = UIMasinaCumparata1.text + "You Must wait " + tempCarDet.minutesETA + " minutes for it to arrive.";
            }
            finishPanel.PlayForward();

            // The arrival value is Settings.time() plus minutesETA × 60, e.g. a 15-minute wait
            // adds 900.
            car.addNewCar(prefabs[viewCar], (int)tempDrivetrain.GetMaxPower(), (int)tempDrivetrain.GetPowerRPM(), (int)tempDrivetrain.GetMaxTorque(), (int)tempDrivetrain.CS, tempDrivetrain.GetPSI(), (int)tempDrivetrain.GetTurboRPM(),  tempDrivetrain.GetFinalDriveRatio(),
                          tempCarControl.Y, (int)tempCarControl.GetIRDSWheels()[1].GetBrakeFrictionTorque(), (int)tempCarControl.GetIRDSWheels()[0].GetBrakeFrictionTorque(),  (int)tempCarControl.GetIRDSWheels()[0].GetHandBrakeFrictionTorque(), (int)tempCarControl.GetComponent<Rigidbody>().mass,tempCarDet.moneyPrice, tempCarDet.starsPrice, Materials.dealerColor,tempCarDet.tier,Settings.time() + (tempCarDet.minutesETA * 60), "Time to arrive", tempCarDet.addiotionalBodyKits);

            // Decodes the balance, subtracts the price and re-encodes it, then saves it under
            // "Bani" and refreshes the status bar.
            UserProfile.bani = Settings.cripteazaL(Settings.decripteazaL(UserProfile.bani) - tempCarDet.moneyPrice);
            ES2.Save(UserProfile.bani, "Bani");
            userProf.updateStatusBar();

            backButton.escMaisnaCumparata1();
        }
    }
    public void buyWithStars()
    {
        if (tempCarDet.starsPrice > Settings.decripteazaL(UserProfile.stars))
        {
            starsPanel.PlayForward();
            backButton.escAlertStars3();
        }
        else
        {
            finishPanel.PlayForward();

            backButton.escMaisnaCumparata1();
            // Star purchases pass 0 as the arrival value and add no wait text to the label.
            car.addNewCar(prefabs[viewCar], (int)tempDrivetrain.GetMaxPower(), (int)tempDrivetrain.GetPowerRPM(), (int)tempDrivetrain.GetMaxTorque(), (int)tempDrivetrain.CS, tempDrivetrain.GetPSI(), (int)tempDrivetrain.GetTurboRPM(), tempDrivetrain.GetFinalDriveRatio(),
                       tempCarControl.Y, (int)tempCarControl.GetIRDSWheels()[1].GetBrakeFrictionTorque(), (int)tempCarControl.GetIRDSWheels()[0].GetBrakeFrictionTorque(), (int)tempCarControl.GetIRDSWheels()[0].GetHandBrakeFrictionTorque(), (int)tempCarControl.GetComponent<Rigidbody>().mass, tempCarDet.moneyPrice, tempCarDet.starsPrice, Materials.dealerColor, tempCarDet.tier, 0, "Time to arrive", tempCarDet.addiotionalBodyKits);

            // The stars balance is decoded, reduced by starsPrice, re-encoded and saved under
            // "Stars".
            UserProfile.stars = Settings.cripteaza(Settings.decripteaza(UserProfile.stars) - tempCarDet.starsPrice);
            ES2.Save(UserProfile.stars, "Stars");
            userProf.updateStatusBar();
        }
    }

    void freezePosToo()
    {
        // tempCar may have been destroyed since this invoke was scheduled; a destroyed Unity
        // object tests as false, so the check skips it.
        if (tempCar)
        {
            tempCar.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }
        CancelInvoke("freezePosToo");
    }

}
