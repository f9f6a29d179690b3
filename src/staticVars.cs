/*
 * Static flags and values shared across scenes without an instance. The three setters are instance
 * methods that only write currentTier; currentTier2, set by startRace, is a separate field.
 */
using UnityEngine;

public class staticVars : MonoBehaviour {
		public static bool inEffectiveRace;
		public static bool inRace;
		public static bool inGarage = true;
		public static bool inCarDealer;
		public static int xpCollected;
		public static bool forceDealer;
		public static string currentTier;
		public static string currentTier2;
		public static int currentTierRace;
		public static int levelsPassed;

		public void setTierA(){
			currentTier = "A";
		}

		public void setTierB(){
			currentTier = "B";
		}

		public void setTierC(){
			currentTier = "C";
		}
}
