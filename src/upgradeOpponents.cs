/*
 * On Start, reads the minimum AI level that startRace stored before the race loaded. For levels 2
 * to 5 it boosts this car's power, torque and turbo pressure, lowers the peak rpms and final
 * drive, raises brake torque, lowers Y and cuts rigidbody mass. Every step is larger at a higher
 * level, and any other level leaves the car unchanged.
 */
using UnityEngine;

public class upgradeOpponents : MonoBehaviour {
		void Start () {

				// Each branch fetches IRDSCarControllInput, IRDSDrivetrain and Rigidbody from this
				// same object.
				if(startRace._minAILevel == 2){
						IRDSCarControllInput iRDSCarControllInput = GetComponent<IRDSCarControllInput>();
						
						IRDSDrivetrain iRDSDrivetrain = GetComponent<IRDSDrivetrain>();

						// Values scale from the car's current settings; at level 2 a max power of
						// 300 becomes 315.
						iRDSDrivetrain.SetMaxPower(iRDSDrivetrain.GetMaxPower() * 1.05f);
						iRDSDrivetrain.SetPowerRPM(iRDSDrivetrain.GetPowerRPM() - 50f);
						iRDSDrivetrain.SetMaxTorque(iRDSDrivetrain.GetMaxTorque() * 1.05f);
						iRDSDrivetrain.SetTorqueRPM(iRDSDrivetrain.GetTorqueRPM() - 50f);
						// Pressure is read with GetTurboAirPresure and written with SetTurboPSI,
						// adding 0.5 at this level.
						iRDSDrivetrain.SetTurboPSI(iRDSDrivetrain.GetTurboAirPresure() + 0.5f);
						// Reads torque rpm after it was lowered just above, so 4000 becomes 3950
						// and the turbo rpm is set to 3950 too.
						iRDSDrivetrain.SetTurboRPM(iRDSDrivetrain.GetTorqueRPM());
						// A final drive of 3.5 becomes 3.4 here.
						iRDSDrivetrain.SetFinalDriveRatio(iRDSDrivetrain.GetFinalDriveRatio() - 0.1f);

						// Y drops by a fixed 0.1 whatever its starting value.
						iRDSCarControllInput.Y -= 0.1f;

						// Brake torque is raised only on wheels 0 and 1, and the handbrake only on
						// wheel 0, so GetIRDSWheels must return at least two wheels.
						iRDSCarControllInput.GetIRDSWheels()[0].SetBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[0].GetBrakeFrictionTorque()* 1.1f);
						iRDSCarControllInput.GetIRDSWheels()[1].SetBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[1].GetBrakeFrictionTorque()* 1.1f);
						iRDSCarControllInput.GetIRDSWheels()[0].SetHandBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[0].GetHandBrakeFrictionTorque() * 1.1f);

						// A mass of 1200 becomes 1140.
						GetComponent<Rigidbody>().mass *= 0.95f;
				}
				else if(startRace._minAILevel == 3){
						IRDSCarControllInput iRDSCarControllInput = GetComponent<IRDSCarControllInput>();
						
						IRDSDrivetrain iRDSDrivetrain = GetComponent<IRDSDrivetrain>();
						
						iRDSDrivetrain.SetMaxPower(iRDSDrivetrain.GetMaxPower() * 1.1f);
						iRDSDrivetrain.SetPowerRPM(iRDSDrivetrain.GetPowerRPM() - 100f);
						iRDSDrivetrain.SetMaxTorque(iRDSDrivetrain.GetMaxTorque() * 1.1f);
						iRDSDrivetrain.SetTorqueRPM(iRDSDrivetrain.GetTorqueRPM() - 100f);
						iRDSDrivetrain.SetTurboPSI(iRDSDrivetrain.GetTurboAirPresure() + 0.75f);
						iRDSDrivetrain.SetTurboRPM(iRDSDrivetrain.GetTorqueRPM());
						iRDSDrivetrain.SetFinalDriveRatio(iRDSDrivetrain.GetFinalDriveRatio() - 0.25f);
						
						iRDSCarControllInput.Y -= 0.2f;
						
						iRDSCarControllInput.GetIRDSWheels()[0].SetBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[0].GetBrakeFrictionTorque()* 1.2f);
						iRDSCarControllInput.GetIRDSWheels()[1].SetBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[1].GetBrakeFrictionTorque()* 1.2f);
						iRDSCarControllInput.GetIRDSWheels()[0].SetHandBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[0].GetHandBrakeFrictionTorque() * 1.2f);

						GetComponent<Rigidbody>().mass *= 0.93f;
				}
				else if(startRace._minAILevel == 4){
						IRDSCarControllInput iRDSCarControllInput = GetComponent<IRDSCarControllInput>();
						
						IRDSDrivetrain iRDSDrivetrain = GetComponent<IRDSDrivetrain>();
						
						iRDSDrivetrain.SetMaxPower(iRDSDrivetrain.GetMaxPower() * 1.175f);
						iRDSDrivetrain.SetPowerRPM(iRDSDrivetrain.GetPowerRPM() - 150f);
						iRDSDrivetrain.SetMaxTorque(iRDSDrivetrain.GetMaxTorque() * 1.175f);
						iRDSDrivetrain.SetTorqueRPM(iRDSDrivetrain.GetTorqueRPM() - 250f);
						iRDSDrivetrain.SetTurboPSI(iRDSDrivetrain.GetTurboAirPresure() + 1.25f);
						iRDSDrivetrain.SetTurboRPM(iRDSDrivetrain.GetTorqueRPM());
						iRDSDrivetrain.SetFinalDriveRatio(iRDSDrivetrain.GetFinalDriveRatio() - 0.50f);
						
						iRDSCarControllInput.Y -= 0.25f;
						
						iRDSCarControllInput.GetIRDSWheels()[0].SetBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[0].GetBrakeFrictionTorque()* 1.25f);
						iRDSCarControllInput.GetIRDSWheels()[1].SetBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[1].GetBrakeFrictionTorque()* 1.25f);
						iRDSCarControllInput.GetIRDSWheels()[0].SetHandBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[0].GetHandBrakeFrictionTorque() * 1.25f);

						GetComponent<Rigidbody>().mass *= 0.9f;
				}
				else if(startRace._minAILevel == 5){
						IRDSCarControllInput iRDSCarControllInput = GetComponent<IRDSCarControllInput>();
						
						IRDSDrivetrain iRDSDrivetrain = GetComponent<IRDSDrivetrain>();
						
						iRDSDrivetrain.SetMaxPower(iRDSDrivetrain.GetMaxPower() * 1.25f);
						iRDSDrivetrain.SetPowerRPM(iRDSDrivetrain.GetPowerRPM() - 160f);
						iRDSDrivetrain.SetMaxTorque(iRDSDrivetrain.GetMaxTorque() * 1.3f);
						iRDSDrivetrain.SetTorqueRPM(iRDSDrivetrain.GetTorqueRPM() - 300);
						iRDSDrivetrain.SetTurboPSI(iRDSDrivetrain.GetTurboAirPresure() + 2f);
						iRDSDrivetrain.SetTurboRPM(iRDSDrivetrain.GetTorqueRPM());
						iRDSDrivetrain.SetFinalDriveRatio(iRDSDrivetrain.GetFinalDriveRatio() - 0.7f);
						
						iRDSCarControllInput.Y -= 0.35f;
						
						iRDSCarControllInput.GetIRDSWheels()[0].SetBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[0].GetBrakeFrictionTorque()* 1.4f);
						iRDSCarControllInput.GetIRDSWheels()[1].SetBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[1].GetBrakeFrictionTorque()* 1.4f);
						iRDSCarControllInput.GetIRDSWheels()[0].SetHandBrakeFrictionTorque(iRDSCarControllInput.GetIRDSWheels()[0].GetHandBrakeFrictionTorque() * 1.4f);

						// Mass drops by 15 percent, so 1200 becomes 1020.
						GetComponent<Rigidbody>().mass *= 0.85f;
				}
		}
}
