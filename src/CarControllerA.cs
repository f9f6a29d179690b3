using UnityEngine;

public class CarControllerA : MonoBehaviour
{

	public float corneringSpeedFactorVar; 		

	public bool finished = false;
	public IRDSCarControllerAI ai;

	public scene_controller SC;

    public bool exception=false;

	// Use this for initialization
	void Start()
	{
		corneringSpeedFactorVar = ES2.Load<float>("throttleStr");
		ai.SetCorneringSpeedFactor(corneringSpeedFactorVar);

		if(exception)
		{
			ai.GetComponent<IRDSDrivetrain>().SetMaxPower(ai.GetComponent<IRDSDrivetrain>().GetMaxPower()*0.6f);
			ai.GetComponent<IRDSDrivetrain>().SetMaxTorque(ai.GetComponent<IRDSDrivetrain>().GetMaxTorque()*0.6f);
		}
		else
		{
			ai.GetComponent<IRDSDrivetrain>().SetMaxPower(ai.GetComponent<IRDSDrivetrain>().GetMaxPower()*0.8f);
			ai.GetComponent<IRDSDrivetrain>().SetMaxTorque(ai.GetComponent<IRDSDrivetrain>().GetMaxTorque()*0.8f);
		}

		if(!exception)
		{
			ai.GetComponent<IRDSCarControllInput>().GetIRDSWheels()[0].Du = 1.5f;
			ai.GetComponent<IRDSCarControllInput>().GetIRDSWheels()[1].Du = 1.5f;
			ai.GetComponent<IRDSCarControllInput>().GetIRDSWheels()[2].Du = 1.5f;
			ai.GetComponent<IRDSCarControllInput>().GetIRDSWheels()[3].Du = 1.5f;
		}

		activeSceneController();

	}

	// Update is called once per frame
	void Update()
	{
#if UNITY_EDITOR
		if (Input.GetKeyDown(KeyCode.Z))
		{
			deleteCurretWP();
		}
#endif
		if (!finished)
		{
			if (ai.GetEndRace())
			{
				finished = true;

				triggerFreeCam.disableCam = true;

				InvokeRepeating("finishPanel", 1f, 1f);

			}
		}
	}

	public void activeSceneController()
	{
		SC = GameObject.Find("[SCENE_CONTROLLER]").GetComponent<scene_controller>();
	}

	void finishPanel()
	{
        AdBuddizBinding.ShowAd();
        CancelInvoke("finishPanel");
		SC.finishRace(ai.racePosition);
	}

	public void deleteCurretWP()
	{
		Destroy(GetComponent<IRDSCarControllerAI>().az.gameObject);
	}
}
