// The scene data that the Unity scenes would hold: cars, prices, rewards and tiers.
namespace Example
{
	/// <summary>
	/// One car's figures. Scenes.Car copies power, torque and psi onto the drivetrain, mass onto
	/// the rigidbody and gauge onto the dashboard. It copies money, stars, bodyKits, minutesETA and
	/// tier onto carDetails.
	/// </summary>
	public class CarSpec
	{
		public string name, tier, gauge;
		/// <summary>
		/// bodyKits counts the extra bodies: Scenes.Car gives a car bodyKits + 1 body objects, so 2
		/// gives Body0, Body1 and Body2.
		/// </summary>
		public int money, stars, bodyKits, minutesETA;
		/// <summary>
		/// A psi above zero also sets the drivetrain's turboRPM to 3000; a psi of zero leaves
		/// turboRPM at 0.
		/// </summary>
		public float power, torque, psi, mass;
	}

	public static class Data
	{
		/// <summary>
		/// Each name is the resource key "Cars/" + name and prefixes that car's colour textures.
		/// Cars[0] is the first race's car and the opponents' material name.
		/// </summary>
		public static readonly CarSpec[] Cars =
		{
			new CarSpec { name = "GolfV", tier = "A", gauge = "VW Golf V", money = 12000, stars = 15, bodyKits = 1, minutesETA = 5, power = 110000, torque = 200, psi = 0, mass = 1300 },
			new CarSpec { name = "GolfVI", tier = "A", gauge = "VW Golf VI", money = 15000, stars = 18, bodyKits = 2, minutesETA = 6, power = 118000, torque = 250, psi = 8, mass = 1320 },
			new CarSpec { name = "AudiTT", tier = "A", gauge = "Audi TT", money = 20000, stars = 22, bodyKits = 1, minutesETA = 8, power = 147000, torque = 280, psi = 10, mass = 1380 },
			new CarSpec { name = "BMWM3", tier = "A", gauge = "BMW M3", money = 26000, stars = 28, bodyKits = 2, minutesETA = 10, power = 252000, torque = 400, psi = 0, mass = 1500 },
			new CarSpec { name = "MercedesC", tier = "B", gauge = "Mercedes C", money = 40000, stars = 40, bodyKits = 1, minutesETA = 15, power = 200000, torque = 400, psi = 12, mass = 1550 },
			new CarSpec { name = "BMWM5", tier = "B", gauge = "BMW M5", money = 55000, stars = 50, bodyKits = 2, minutesETA = 20, power = 373000, torque = 520, psi = 0, mass = 1800 },
			new CarSpec { name = "AudiQ7", tier = "B", gauge = "Audi Q7", money = 60000, stars = 55, bodyKits = 1, minutesETA = 20, power = 257000, torque = 550, psi = 14, mass = 2300 },
			new CarSpec { name = "MercedesML", tier = "C", gauge = "Mercedes ML", money = 90000, stars = 80, bodyKits = 1, minutesETA = 30, power = 380000, torque = 700, psi = 0, mass = 2200 },
			new CarSpec { name = "Corvette", tier = "C", gauge = "Corvette", money = 120000, stars = 100, bodyKits = 2, minutesETA = 40, power = 477000, torque = 720, psi = 0, mass = 1500 },
			new CarSpec { name = "AudiR8", tier = "C", gauge = "Audi R8", money = 150000, stars = 120, bodyKits = 2, minutesETA = 45, power = 412000, torque = 530, psi = 0, mass = 1600 },
		};

		/// <summary>The dealer's 19 slots; an empty slot is skipped while browsing.</summary>
		public static readonly string[] DealerSlots =
		{
			"GolfV", "GolfVI", "", "AudiTT", "BMWM3", "", "", "MercedesC", "BMWM5", "", "AudiQ7", "", "MercedesML", "", "", "Corvette", "", "", "AudiR8"
		};

		/// <summary>Colours per car, as chooseColor offers them.</summary>
		public const int Colours = 11;

		/// <summary>A track's rewards and opponents, rising along the tier.</summary>
		public static void Track(string tier, int id, startRace race)
		{
			// Tier A gives step 1, B gives 2, and any other string gives 3.
			int step = tier == "A" ? 1 : tier == "B" ? 2 : 3;
			// For tier B, id 3: 1000·2 + 100·2·3 = 2600.
			race.money = 1000 * step + 100 * step * id;
			race.xp = 100 * step + 10 * id;
			// id / 10 is integer division, so ids 0 to 9 add nothing; tier C with id 12 gives
			// Min(5, 3 + 1) = 4.
			race.minAILevel = System.Math.Min(5, step + id / 10);
			// The spread is one level, capped at 5, so a minimum of 5 leaves both at 5.
			race.maxAILevel = System.Math.Min(5, race.minAILevel + 1);
			race.raceMode = IRDSManager.RaceModes.Race;
			race.raceLaps = 2;
		}
	}
}
