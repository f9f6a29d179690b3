/*
 * Keeps a fuel bar of up to 5 units that regains one unit every 2400 Settings.time() units, which
 * the countdown shows as 40 minutes. lastGasFilled and refillNext persist between runs: Start
 * credits the time passed while away, then checking runs every second to show the countdown or
 * "FULL" and add units.
 */
using UnityEngine;

public class Refill : MonoBehaviour
{
	public EnergyBar bar;
	private int refillNext;
	public UILabel timeLabel;

	void Start()
	{
		if (ES2.Exists ("lastGasFilled")) {
			bar.valueCurrent = ES2.Load<int> ("lastGasFilled");
		}else{
			ES2.Save(5,"lastGasFilled");
			bar.valueCurrent = 5;
		}

		if (ES2.Exists ("refillNext")) {
			refillNext= ES2.Load<int> ("refillNext");
		} else {
				ES2.Save(0,"refillNext");
				refillNext = 0;
		}
			// Catch-up example: refillNext 1000, time 6000 and bar 2 step through 3400, 5800 and
			// 8200, ending at 5.
			while (refillNext < Settings.time()) {
				if(bar.valueCurrent == 5)
				{
					break;
				}
				refillNext += 2400;
				bar.valueCurrent++;
			}
			ES2.Save(bar.valueCurrent,"lastGasFilled");
			// A full tank keeps no timer, as checking starts none when the last unit fills.
			if (bar.valueCurrent < 5) {
				ES2.Save(refillNext,"refillNext");
			}

		InvokeRepeating ("checking", 0.1f, 1f);
	}

	private void checking()
	{	
			refillNext= ES2.Load<int> ("refillNext");
		if ( Settings.time() < refillNext ) {
			// 125 remaining gives 2 minutes and 5 seconds, shown as "2:05".
			int minutes = Mathf.FloorToInt ((refillNext - Settings.time()) / 60);
			int seconds = refillNext - Settings.time() - minutes * 60;
			timeLabel.text = minutes + ":";
			if (seconds < 10) {
				timeLabel.text += "0";
			}
			timeLabel.text += seconds.ToString ();
		} else {
			if(bar.valueCurrent == 5)
			{
				timeLabel.text ="FULL";
			}

			// Reaching 5 starts no new timer; below 4, a new 2400 timer starts from now and the
			// recursive call redraws the countdown at once.
			if(bar.valueCurrent == 4)
			{
				bar.valueCurrent++;
				ES2.Save(bar.valueCurrent,"lastGasFilled");
				timeLabel.text ="FULL";
			}else if(bar.valueCurrent < 4)
			{
				bar.valueCurrent++;
				ES2.Save(bar.valueCurrent,"lastGasFilled");
				refillNext = Settings.time() + 2400;
				ES2.Save(refillNext,"refillNext");
				checking();
			}
		}
	}
}
