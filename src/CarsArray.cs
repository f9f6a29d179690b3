/*
 * Stores the player's owned cars as numbered slots in ES2, with one set of keys per slot ending in
 * "_0", "_1" and so on, and loads one slot at a time into this component's public fields.
 * addNewCar appends a slot. Start restores the saved current car. changeOwnCar swaps the spawned
 * garage model and reloads the fields, which garageShop, timeHandler and the stat labels then
 * read. The static currentGarageViewCar tracks the slot being shown, kept apart from currentCar
 * while the player browses, and Materials reads it. Delayed one-shot checks grey out the arrow at
 * either end of the slot range.
 */
using UnityEngine;

public class CarsArray : MonoBehaviour
{
	/// <summary>
	/// Slot index of the player's selected car, restored from the CurrentCar key in Start; browsing
	/// the garage does not change it.
	/// </summary>
	public int currentCar = 0;
	/// <summary>
	/// Count of saved slots and also the index the next addNewCar writes to, so slots run from 0 to
	/// noOfCars-1.
	/// </summary>
	public int noOfCars;

	/// <summary>
	/// Resources/Cars prefab name of the loaded slot; carTechincLabels finds the spawned car by
	/// this name plus "(Clone)".
	/// </summary>
	public string nameOfPrefab;

	public int power;
	public int powerRPM;
	public int torque;
	public int torqueRPM;
	public float turbo;
	public int turboRPM;
	
	public float finalDriveRatio;
	public float carSpeedShift;

	public int frontBrake;
	public int rearBrake;
	public int handBrake;
	public int carHold;
	public string carHoldText;
	public string carBodys;

	public int levelEngineUpgrade;
	public int levelTurboUpgrade;
	public int levelGearboxUpgrade;
	public int levelBrakesUpgrade;

	public int carPriceMoney;
	public int carPriceStars;

	public int carColor;
	public int carBodyStyle;

	public int weight;

	public string carTier;

	public BoxCollider LeftCollider;
	public BoxCollider RightCollider;

	public UITexture LeftTexture;
	public UITexture RightTexture;

	public Transform  carPosGarage;

	/// <summary>
	/// Slot shown in the garage. It is static so Materials can read it to pick the saved paint, and
	/// it differs from currentCar while the player browses.
	/// </summary>
	public static int currentGarageViewCar = 0;

	public UILabel UIpower;
	public UILabel UItorque;
	public UILabel UIturbo;
	public UILabel UItopspeed;
	public UILabel UIbrakes;
	public UILabel UItraction;
	public UILabel UIWeight;

	public garageShop garage;

	public bodyStyles bodyStyle;

	public IRDSLevelLoadVariables levelload;

	public  GameObject tempCar;

	public timeHandler timeHandlerGO;

	public TweenAlpha noCarWarning;

	/// <summary>
	/// Starts noCarWarn every second after a 1 s delay. Only when a CurrentCar key exists are the
	/// count and slot loaded, the car spawned and the level loader pointed at it; otherwise the
	/// fields keep their serialized values. NoOfCars is read without a check because addNewCar
	/// saves it in the same call that first saves CurrentCar.
	/// </summary>
	public void Start()
	{	
		InvokeRepeating ("noCarWarn", 1f, 1f);
		staticVars.inRace = false;
		staticVars.inEffectiveRace = false;
		if (ES2.Exists ("CurrentCar")) {
			 noOfCars = ES2.Load<int>("NoOfCars");
			 currentCar = ES2.Load<int>("CurrentCar");
			currentGarageViewCar = currentCar;
			changeOwnCar (currentCar);
			updateLevelLoadCar();
		} 
	}

	/// <summary>
	/// Plays the warning tween forward while no car is owned and reverses it otherwise,
	/// re-evaluated every second.
	/// </summary>
	private void noCarWarn()
	{
	
		if (noOfCars == 0) {
			noCarWarning.PlayForward();
		} else {
			noCarWarning.PlayReverse();
		}
	}


	public void updateLevelLoadCar()
	{
		levelload.selectedCar = nameOfPrefab;
	}

	/// <summary>
	/// Writes one slot at index noOfCars, with upgrade levels and body style reset to 0; for
	/// example, with 2 cars saved the keys end in "_2" and NoOfCars becomes 3. The body kit string
	/// has one character per kit plus the stock body, so 3 kits give "1000". The in-memory noOfCars
	/// must equal the saved count before this call, or an existing slot is overwritten.
	/// </summary>
	public void addNewCar(string _nameOfPrefab, int _power, int _powerRPM, int _torque, int _torqueRPM, float _turbo, int _turboRPM, float _finalDriveRatio, float _carSpeedShift, int _frontBrake, int _rearBrake, int _handBrake, int _weight, int _carPriceMoney, int _carPriceStars, int _color, string _tier, int _carHold , string _carHoldText, int _bodyKits) {
		ES2.Save(_nameOfPrefab,"CarNameOfPrefab_" + noOfCars);
		ES2.Save(_power,"CarPower_"+ noOfCars);
		ES2.Save(_powerRPM,"CarPowerRPM_"+ noOfCars);
		ES2.Save(_torque,"CarTorque_"+ noOfCars);
		ES2.Save(_torqueRPM,"CarTorqueRPM_"+ noOfCars);
		ES2.Save(_turbo,"CarTurbo_"+ noOfCars);
		ES2.Save(_turboRPM,"CarTurboRPM_"+ noOfCars);
		ES2.Save(_finalDriveRatio,"CarFinalDriveRatio_"+ noOfCars);
		ES2.Save(_carSpeedShift,"CarSpeedShift_"+ noOfCars);
		ES2.Save(_frontBrake,"CarFrontBrake_"+ noOfCars);
		ES2.Save(_rearBrake,"CarRearBrake_"+ noOfCars);
		ES2.Save(_handBrake,"CarHandBrake_"+ noOfCars);
		ES2.Save(_weight,"CarWeight_"+ noOfCars);
		ES2.Save(0,"levelEngineUpgrade_"+ noOfCars);
		ES2.Save(0,"levelTurboUpgrade_"+ noOfCars);
		ES2.Save(0,"levelGearboxUpgrade_"+ noOfCars);
		ES2.Save(0,"levelBrakesUpgrade_"+ noOfCars);
		ES2.Save(_carPriceMoney,"carPriceMoney_"+ noOfCars);
		ES2.Save(_carPriceStars,"carPriceStars_"+ noOfCars);
		ES2.Save(_color,"carColor_"+ noOfCars);
		ES2.Save(0,"carBodyStyle_"+ noOfCars);
		// The stock body is owned; each additional kit starts as not owned.
		ES2.Save("1".PadRight(_bodyKits + 1, '0'),"carBodys_"+ noOfCars);
		ES2.Save(_tier,"carTier_"+ noOfCars);
		ES2.Save(_carHold,"carHold_"+ noOfCars);
		ES2.Save(_carHoldText,"carHoldText_"+ noOfCars);
		// The count goes up only after the slot is written, so the slot index used above is the
		// old count.
		noOfCars++; 
		// The first car ever added becomes the current car, at index 0, and the car the level
		// loader races.
		if (noOfCars == 1) {
			ES2.Save (0, "CurrentCar");
			nameOfPrefab = _nameOfPrefab;
			updateLevelLoadCar();
		}
		ES2.Save (noOfCars, "NoOfCars");
	}

	/// <summary>
	/// Resets the view to the selected car, respawns it and schedules the arrow check 0.2 s later.
	/// </summary>
	public void setCurrentGarageViewCar()
	{
		currentGarageViewCar = currentCar;
		changeOwnCar (currentCar);
		InvokeRepeating ("inspectPrevNextButt" ,0.2f ,1f);
	}

	/// <summary>
	/// Steps forward without clamping; the upper bound comes from inspectPrevNextButt disabling the
	/// right arrow at noOfCars-1. Only the viewed car changes: currentCar and levelload.selectedCar
	/// stay as they were.
	/// </summary>
	public void viewNextCar()
	{
		currentGarageViewCar++;
		InvokeRepeating ("inspectPrevNextButt" ,0.2f ,1f);
		changeOwnCar (currentGarageViewCar);

		garage.updateCarPerformances ();
		carTechincLabels ();
	}

	/// <summary>
	/// Mirror of viewNextCar; the left arrow is disabled at slot 0.
	/// </summary>
	public void viewPreviewsCar()
	{
		currentGarageViewCar--;
		InvokeRepeating ("inspectPrevNextButt" ,0.2f ,1f);
		changeOwnCar (currentGarageViewCar);

		garage.updateCarPerformances ();
		carTechincLabels ();
	}

	/// <summary>
	/// Replaces the spawned car with slot id's prefab, reloads every field for that slot, then has
	/// timeHandler and garageShop refresh from the new state. id must be a slot that addNewCar has
	/// written.
	/// </summary>
	private void changeOwnCar(int id)
	{

		Resources.UnloadUnusedAssets ();

		// The object referenced by the az field on the Player car's AI component is destroyed
		// before the Player object itself.
		if (GameObject.FindGameObjectWithTag ("Player")) {
			Destroy(GameObject.FindGameObjectWithTag ("Player").GetComponent<IRDSCarControllerAI>().az.gameObject);
		}

		Destroy (GameObject.FindGameObjectWithTag ("Player"));

		Resources.UnloadUnusedAssets ();

		nameOfPrefab = ES2.Load<string>("CarNameOfPrefab_"+ id);

		// Instantiate names the copy with a "(Clone)" suffix, which carTechincLabels relies on;
		// garageShop receives the same reference through tempCarXX.
		garage.tempCarXX = tempCar = (GameObject)Instantiate(Resources.Load("Cars/"+ nameOfPrefab));

		// Rotation is locked at once, while position stays free until freezePosToo locks all axes
		// 5 seconds later.
		tempCar.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		InvokeRepeating ("freezePosToo", 5f ,5f);

		tempCar.GetComponent<Transform>().position = carPosGarage.position;			
		tempCar.GetComponent<Transform>().rotation = carPosGarage.rotation ;
		
		power = ES2.Load<int>("CarPower_"+ id);
		powerRPM = ES2.Load<int>("CarPowerRPM_"+ id);
		torque = ES2.Load<int>("CarTorque_"+ id);
		torqueRPM = ES2.Load<int>("CarTorqueRPM_"+ id);
		turbo = ES2.Load<float>("CarTurbo_"+ id);
		turboRPM = ES2.Load<int>("CarTurboRPM_"+ id);
		
		finalDriveRatio = ES2.Load<float>("CarFinalDriveRatio_"+ id);
		carSpeedShift = ES2.Load<float>("CarSpeedShift_"+ id);
		
		frontBrake = ES2.Load<int>("CarFrontBrake_"+ id);
		rearBrake = ES2.Load<int>("CarRearBrake_"+ id);
		handBrake = ES2.Load<int>("CarHandBrake_"+ id);
		
		weight = ES2.Load<int>("CarWeight_"+ id);
		
		levelEngineUpgrade = ES2.Load<int>("levelEngineUpgrade_"+ id);
		levelTurboUpgrade = ES2.Load<int>("levelTurboUpgrade_"+ id);
		levelGearboxUpgrade = ES2.Load<int>("levelGearboxUpgrade_"+ id);
		levelBrakesUpgrade = ES2.Load<int>("levelBrakesUpgrade_"+ id);
		
		carPriceMoney = ES2.Load<int>("carPriceMoney_"+ id);
		carPriceStars = ES2.Load<int>("carPriceStars_"+ id);
		carColor = ES2.Load<int>("carColor_"+ id);
		 carBodyStyle = ES2.Load<int>("carBodyStyle_"+ id);
		carBodys = ES2.Load<string>("carBodys_"+ id);
		carTier = ES2.Load<string>("carTier_"+ id);
		carHold = ES2.Load<int>("carHold_"+ id);

		carHoldText = ES2.Load<string>("carHoldText_"+ id);
		timeHandlerGO.check ();

		garage.updateCarPerformances ();
	}

	/// <summary>
	/// Runs once, because it is started with InvokeRepeating and cancels itself. It greys and
	/// disables the right arrow on the last slot and the left arrow on slot 0; with one car, both
	/// are off.
	/// </summary>
	private void inspectPrevNextButt()
	{
		if (currentGarageViewCar == noOfCars -1) {
			RightTexture.color = Color.grey;
			RightCollider.enabled = false;
		}else{
			RightTexture.color = Color.white;
			RightCollider.enabled = true;
		}

		if (currentGarageViewCar == 0) {
			LeftTexture.color = Color.grey;
			LeftCollider.enabled = false;
		}else{
			LeftTexture.color = Color.white;
			LeftCollider.enabled = true;
		}
		CancelInvoke ("inspectPrevNextButt");
	}

	/// <summary>
	/// Reads the live components of the spawned clone rather than the saved fields, so it must run
	/// after changeOwnCar. If Settings.digitalUnits is neither "Metric" nor "Imperial", the brakes,
	/// torque, top speed and weight labels keep their old text.
	/// </summary>
	public void carTechincLabels()
	{
		UIturbo.color = Color.white;
		UIbrakes.color = Color.white;
		UIpower.color = Color.white;
		UItorque.color = Color.white;
		UItopspeed.color = Color.white;
		UIWeight.color = Color.white;

		GameObject selectedCar = GameObject.Find (nameOfPrefab + "(Clone)");
		IRDSCarControllInput car =  selectedCar.GetComponent<IRDSCarControllInput> ();
		IRDSDrivetrain drivetrain = selectedCar.GetComponent<IRDSDrivetrain>();
		// Sums the brake torque of wheels 0 and 1 and the handbrake torque of wheel 0.
		float brakesPower = car.GetIRDSWheels()[0].GetBrakeFrictionTorque() + car.GetIRDSWheels()[0].GetHandBrakeFrictionTorque() + car.GetIRDSWheels()[1].GetBrakeFrictionTorque();
		
		UIturbo.text = drivetrain.GetPSI().ToString("F1") + " PSI";
		UItraction.text = drivetrain.GetDrivetrain();
		// Dividing by 1000 and multiplying by 1.341 converts watts to horsepower; for example,
		// 200000 becomes 268 hp after truncation.
		UIpower.text =((int) (drivetrain.GetOriginalPower() /1000f * 1.341)).ToString() + " hp";

		if(Settings.digitalUnits == "Metric")
		{
			UIbrakes.text = ((int)(brakesPower / 8f)).ToString() + " Nm";
			UItorque.text = ((int)drivetrain.GetOriginalTorque()).ToString() + " Nm";
			// Max rpm divided by final drive times the last gear ratio gives wheel rpm; multiplied
			// by wheel 0's circumference and by 60/1000, it gives km/h. For example, 7000 rpm with
			// 3.5 and 0.8 gives 2500 wheel rpm, and a 0.33 m radius gives about 311.02, ceiled to
			// 312.
			UItopspeed.text = Mathf.Ceil( (drivetrain.GetMaxRPM() / (drivetrain.GetFinalDriveRatio() * drivetrain.GetGearRatios()[drivetrain.GetGearRatios().Length-1]) * car.GetIRDSWheels()[0].GetRadius() * 2 * Mathf.PI  * 60 / 1000) ).ToString() + " km/h";
			UIWeight.text = ((int)selectedCar.GetComponent<Rigidbody>().mass).ToString() + " kg";
		}else if(Settings.digitalUnits == "Imperial"){
			// Same figures, converted with 0.737562 lb-ft per Nm, 0.6213 mi per km and 2.2046 lb
			// per kg.
			UIbrakes.text = ((int)(brakesPower / 8f * 0.737562)).ToString() + " Lb-ft";
			UItorque.text = ((int)(drivetrain.GetOriginalTorque() * 0.737562)).ToString() + " Lb-ft";
			UItopspeed.text = Mathf.Ceil( (drivetrain.GetMaxRPM() / (drivetrain.GetFinalDriveRatio() * drivetrain.GetGearRatios()[drivetrain.GetGearRatios().Length-1]) * car.GetIRDSWheels()[0].GetRadius() * 2 * Mathf.PI  * 60 / 1000  * 0.6213f ) ).ToString() + " mph";
			UIWeight.text = ((int)(selectedCar.GetComponent<Rigidbody>().mass * 2.2046)).ToString() + " lbs";
		}
	}

	/// <summary>
	/// Runs once. CancelInvoke drops every pending freezePosToo, so when cars are switched within 5
	/// s, the earliest schedule freezes whichever car tempCar holds at that moment; a destroyed
	/// tempCar is skipped.
	/// </summary>
	private void freezePosToo()
	{
		if(tempCar)
		{
		tempCar.rigidbody.constraints =  RigidbodyConstraints.FreezeAll;
		}
		CancelInvoke ("freezePosToo");
	}

	public static void deleteAllDataSaved (string confirmation)
	{
		if (confirmation.Equals ("Yes I want")) {
			ES2.Delete ("Bani");
			ES2.Delete ("Stars");
			ES2.Delete ("LevelStart");
			ES2.Delete ("LevelEnd");
			ES2.Delete ("Level");
			ES2.Delete ("LevelCurrent");
			ES2.Delete ("MenuMusic");
			ES2.Delete ("GameMusic");
			ES2.Delete ("BloomEffect");
			// The loop reloads NoOfCars as its bound on each pass, so that key is deleted only
			// after the loop.
			if (ES2.Exists ("NoOfCars")) {
				for (int x = 0; x < ES2.Load<int> ("NoOfCars"); x++) {
					ES2.Delete ("CarNameOfPrefab_" + x);
					ES2.Delete ("CarPower_" + x);
					ES2.Delete ("CarPowerRPM_" + x);
					ES2.Delete ("CarTorque_" + x);
					ES2.Delete ("CarTorqueRPM_" + x);
					ES2.Delete ("CarTurbo_" + x);
					ES2.Delete ("CarTurboRPM_" + x);
					ES2.Delete ("CarFinalDriveRatio_" + x);
					ES2.Delete ("CarSpeedShift_" + x);
					ES2.Delete ("CarFrontBrake_" + x);
					ES2.Delete ("CarRearBrake_" + x);
					ES2.Delete ("CarHandBrake_" + x);
					ES2.Delete ("CarWeight_" + x);
					ES2.Delete ("levelEngineUpgrade_" + x);
					ES2.Delete ("levelTurboUpgrade_" + x);
					ES2.Delete ("levelGearboxUpgrade_" + x);
					ES2.Delete ("levelBrakesUpgrade_" + x);
					ES2.Delete ("carPriceMoney_" + x);
					ES2.Delete ("carPriceStars_" + x);
					ES2.Delete ("carColor_" + x);
					ES2.Delete ("carTier_" + x);
					ES2.Delete ("carHold_" + x);
					ES2.Delete ("carHoldText_" + x);
				}
			}
			ES2.Delete ("NoOfCars");
			ES2.Delete ("CurrentCar");
		}
	}
}
