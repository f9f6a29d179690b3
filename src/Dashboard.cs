/*
 * Turns the car's speed and rpm into needle rotations about the local Z axis each frame, keeping
 * fixed X and Y angles. By default, speed maps linearly onto the dial. When customCar matches one
 * of the hard-coded names, a piecewise-linear map with fixed breakpoints and slopes is used
 * instead. The rpm needle always uses the linear map.
 */
using UnityEngine;

public class Dashboard : MonoBehaviour
{
	public IRDSCarControllInput car;
	/// <summary>
	/// Selects the speed mapping in Update: empty uses the linear default, a listed name uses that
	/// branch, and any other value leaves the speed needle unmoved.
	/// </summary>
	public string customCar;

	//Speed Needle
	public Transform speedNeedle;
	/// <summary>
	/// Default map: speedMaxValue km/h gives speedMaxRotation degrees, so 120 km/h with 240 and 270
	/// gives 135 degrees.
	/// </summary>
	public int speedMaxRotation;
	public int speedMaxValue;
	/// <summary>
	/// These X and Y Euler angles are applied unchanged on every frame; only Z follows the speed.
	/// </summary>
	public int speedDefaultX;
	public int speedDefaultY;

	//Revolutions Needle
	public Transform rpmNeedle;
	public int rpmMaxRotation;
	public int rpmMaxValue;
	public int rpmDefaultX;
	public int rpmDefaultY;

	void Start()
	{

	}

	void Update()
	{
		//Update Needles
		if (speedNeedle) {

			if(customCar == string.Empty){
				speedNeedle.localRotation = Quaternion.Euler(speedDefaultX,speedDefaultY,kph() / speedMaxValue * speedMaxRotation);
			}else if(customCar == "Audi Q7")
			{
				// Each named branch scales linearly from 0 to its first breakpoint. Every later
				// segment starts at a fixed angle and subtracts the speed past its breakpoint
				// divided by that segment's rate.
				if (kph() <= 80) 
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, (kph() / 80 * (-118)));
				} 
				else if (kph() > 80 && kph() <= 200)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -115 - ((kph()-80)/1.36f));
				} 
				else if (kph() > 200)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -202 - ((kph()-200)/2));
				}
			}else if(customCar == "VW Golf V")
			{
				if (kph() <= 80) 
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, (kph() / 80 * (-105)));
				} 
				else if (kph() > 80 && kph() <= 180)
				{
					// At 130 km/h this gives -105 - 50/1.481, about -138.8 degrees; at exactly 80
					// km/h both segments give -105.
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -105 - ((kph()-80)/1.481f));
				} 
				else if (kph() > 180)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -180 - ((kph()-180)/1.5f));
				}
			}else if(customCar == "VW Golf VI")
			{
				if (kph() <= 60) 
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, (kph() / 60 * (-101)));
				} 
				else if (kph() > 60 && kph() <= 180)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -101 - ((kph()-60)/1.3f));
				} 
				else if (kph() > 180)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -194 - ((kph()-180)/1.9f));
				}
			}else if(customCar == "BMW M3")
			{
				// The two-segment branches from here on follow the same scheme with a single
				// breakpoint.
				if (kph() <= 120) 
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, (kph() / 120 * (-120)));
				} 
				else if (kph() > 120)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -120 - ((kph()-120)/1.5f));
				}
			}else if(customCar == "BMW M5")
			{
				if (kph() <= 130) 
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, (kph() / 130 * (-130)));
				} 
				else if (kph() > 130)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -130 - ((kph()-130)/1.5f));
				}
			}else if(customCar == "Mercedes ML")
			{
				if (kph() <= 190) 
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, (kph() / 190 * (-190)));
				} 
				else if (kph() > 190)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -190 - ((kph()-190)/1.9f));
				}
			}else if(customCar == "Mercedes C")
			{
				if (kph() <= 190) 
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, (kph() / 190 * (-179)));
				} 
				else if (kph() > 190)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -179 - ((kph()-190)/2.2f));
				}
			}else if(customCar == "Audi TT")
			{
				if (kph() <= 70) 
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, (kph() / 70 * (-104)));
				} 
				else if (kph() > 70)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -104 - ((kph()-70)/1.53f));
				}
			}else if(customCar == "Corvette")
			{
				if (kph() <= 160) 
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, (kph() / 160 * (-157)));
				} 
				else if (kph() > 160)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -157 - ((kph()-160)/1.9f));
				}
			}else if(customCar == "Audi R8")
			{
				// This branch has five segments, breaking at 120, 180, 240 and 300 km/h; 150 km/h
				// gives -99.5 - 30/1.4, about -120.9 degrees.
				if (kph() <= 120) 
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, (kph() / 120 * (-99.5f)));
				} 
				else if (kph() > 120 && kph() <= 180)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -99.5f - ((kph()-120)/1.4f));
				} 
				else if (kph() > 180 && kph() <= 240)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -144f - ((kph()-180)/1.43f));
				}
				else if (kph() > 240 && kph() <= 300)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -186f - ((kph()-240)/1.47f));
				}
				else if (kph() > 300)
				{
					speedNeedle.localRotation = Quaternion.Euler(speedDefaultX, speedDefaultY, -226.5f - ((kph()-300)/1.82f));
				}
			}
		}
		if(rpmNeedle)
		{
			// rpmMaxValue rpm gives rpmMaxRotation degrees, whatever customCar holds.
			rpmNeedle.localRotation = Quaternion.Euler(rpmDefaultX, rpmDefaultY, car.GetRpms() / rpmMaxValue * rpmMaxRotation);
		}
	}

	/// <summary>
	/// Multiplies the car's speed by 3.6, the metres-per-second to km/h factor, and recomputes it
	/// on each call.
	/// </summary>
	private float kph()
	{
		return car.GetCarSpeed()*3.6f;
	}

	private float mph()
	{
		return car.GetCarSpeed ()*5.6f;
	}
}
