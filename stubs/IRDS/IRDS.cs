// Plain stand-in for IRDS, the racing system (car physics, AI and race manager). It holds the
// car's values that the game's scripts set and read; the speed, rpm and race end are what the
// host's physics and race give.
using System;
using UnityEngine;

public class IRDSManager : MonoBehaviour
{
	public enum RaceModes { Race, LastManStanding, CaptureTheFlag }
}

public class IRDSDrivetrain : MonoBehaviour
{
	public float maxPower = 150000, powerRPM = 6000, maxTorque = 300, CS = 4000;
	public float turboPSI, turboRPM, finalDriveRatio = 3.5f, maxRPM = 7000;
	public float[] gearRatios = { 3.2f, 2.1f, 1.4f, 1f, 0.8f };
	public string drivetrain = "RWD";

	public float GetMaxPower() { return maxPower; }
	public void SetMaxPower(float value) { maxPower = value; }
	public float GetOriginalPower() { return maxPower; }
	public float GetPowerRPM() { return powerRPM; }
	public void SetPowerRPM(float value) { powerRPM = value; }
	public float GetMaxTorque() { return maxTorque; }
	public void SetMaxTorque(float value) { maxTorque = value; }
	public float GetOriginalTorque() { return maxTorque; }
	public float GetTorqueRPM() { return CS; }
	public void SetTorqueRPM(float value) { CS = value; }
	public float GetPSI() { return turboPSI; }
	public float GetTurboAirPresure() { return turboPSI; }
	public void SetTurboPSI(float value) { turboPSI = value; }
	public float GetTurboRPM() { return turboRPM; }
	public void SetTurboRPM(float value) { turboRPM = value; }
	public float GetFinalDriveRatio() { return finalDriveRatio; }
	public void SetFinalDriveRatio(float value) { finalDriveRatio = value; }
	public float[] GetGearRatios() { return gearRatios; }
	public float GetMaxRPM() { return maxRPM; }
	public string GetDrivetrain() { return drivetrain; }
}

[Serializable]
public class IRDSWheel
{
	public float Du = 1, brakeFrictionTorque = 1500, handBrakeFrictionTorque = 1000, radius = 0.33f;
	public float GetBrakeFrictionTorque() { return brakeFrictionTorque; }
	public void SetBrakeFrictionTorque(float value) { brakeFrictionTorque = value; }
	public float GetHandBrakeFrictionTorque() { return handBrakeFrictionTorque; }
	public void SetHandBrakeFrictionTorque(float value) { handBrakeFrictionTorque = value; }
	public float GetRadius() { return radius; }
}

public class IRDSCarControllInput : MonoBehaviour
{
	public float Y = 1;
	public IRDSWheel[] wheels = { new IRDSWheel(), new IRDSWheel(), new IRDSWheel(), new IRDSWheel() };
	/// <summary>Speed in m/s and engine rpm, as the host's physics gives them.</summary>
	public float speed, rpm;
	public IRDSWheel[] GetIRDSWheels() { return wheels; }
	public float GetCarSpeed() { return speed; }
	public float GetRpms() { return rpm; }
}

public class IRDSCarControllerAI : MonoBehaviour
{
	public float corneringSpeedFactor = 1;
	public int racePosition = 1;
	/// <summary>True once the host ends the race.</summary>
	public bool endRace;
	/// <summary>The car's waypoint helper, created apart from the car; callers destroy it separately.</summary>
	public Transform az;

	void Awake()
	{
		if (!az) az = new GameObject(name + " waypoint").transform;
	}
	public void SetCorneringSpeedFactor(float factor) { corneringSpeedFactor = factor; }
	public bool GetEndRace() { return endRace; }
	/// <summary>Sets the car upright, keeping its heading.</summary>
	public void FlipCar() { transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0); }
}

[Serializable]
public class IRDSControlAssignments
{
	public int mobileControlSelected;
}

public class IRDSLevelLoadVariables : MonoBehaviour
{
	public IRDSManager.RaceModes raceModes;
	public int laps = 1, lastManStandingCounterTime, flagInitialWaypoint, levelOfAICarsMin, levelOfAICarsMax;
	public bool lastManStandingIsByTime, autoThrottle, autoBrake;
	public string selectedCar = "";
	public IRDSControlAssignments controlAsigments = new IRDSControlAssignments();
	/// <summary>The opponents' car sets, one enabled for the race.</summary>
	public Behaviour[] preloadedCarsPath = new Behaviour[0];
}

public class IRDSCarCamera : MonoBehaviour
{
	/// <summary>The active camera view, named for example "Interior Close".</summary>
	public Camera c;
}
