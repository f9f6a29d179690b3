/*
 * Starts the wheel, spinner and one random screen tween only if the car's tier matches the race
 * tier, its hold has passed and saved fuel is positive.
 */
using UnityEngine;

public class showLoading : MonoBehaviour {
		public TweenAlpha wheel;
		public TweenAlpha spinner;
		public CarsArray cars;
		public TweenAlpha[] screens;

		public void showLoadingScreen(){
				if (staticVars.currentTier2.Equals(cars.carTier) && cars.carHold <= Settings.time() && ES2.Load<int>("lastGasFilled") > 0) {
						wheel.PlayForward ();
						spinner.PlayForward ();
						spinner.GetComponent<TweenRotation> ().PlayForward();
						wheel.GetComponent<TweenRotation> ().PlayForward();
						// Integer Random.Range excludes its maximum, so the index stays inside
						// screens.
						screens [Random.Range (0, screens.Length)].PlayForward ();
				}
		}
}
