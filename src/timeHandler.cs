using UnityEngine;

public class timeHandler : MonoBehaviour {
		private string text;
		private int time;
		public GameObject sprite;
		public UILabel UIText;
		public UILabel UITime;
		public CarsArray Car;
		private int dif;

		/// <summary>
		/// Starts a once-a-second countdown only while the car is locked; otherwise the countdown
		/// stops and the lock sprite is hidden.
		/// </summary>
		public void check(){
				if(Car.carHold > Settings.time()){
						sprite.SetActive(true);
						UIText.text = Car.carHoldText;
						InvokeRepeating("RunCounter", 0, 1);
				}
				else{
						stopCounter();
				}
		}

		public void stopCounter(){
				sprite.SetActive(false);
				CancelInvoke("RunCounter");
		}

		void RunCounter(){
				dif = Car.carHold - Settings.time();
				// Shows the remaining seconds as mm:ss. Example: dif 125 gives "02:05". Minutes
				// are not wrapped into hours.
				UITime.text = zero(dif / 60) + ":" + zero(dif % 60);
				// Stops when the lock runs out; at that last tick the label may show 00:00 or a
				// negative value.
				if(dif <= 0){
						stopCounter();
				}
		}

		string zero(int i){
				if(i < 10)
						return "0" + i.ToString();
				return i.ToString();
		}
}
