/*
 * checkButton rewinds the button tween when the viewed garage car is already current or the car is
 * on hold, and plays it otherwise. clickButton saves the viewed car as current, then refreshes the
 * button and the car.
 */
using UnityEngine;

public class useButton : MonoBehaviour {
		public TweenScale button;
		public CarsArray cars;

		public void checkButton(){
				if(cars.currentCar == CarsArray.currentGarageViewCar || cars.carHold > Settings.time()){
						button.ResetToBeginning();
				}
				else{
						button.PlayForward();
				}
		}

		public void clickButton(){
				cars.currentCar = CarsArray.currentGarageViewCar;
				ES2.Save(cars.currentCar, "CurrentCar");
				checkButton();
				cars.updateLevelLoadCar();
		}
}
