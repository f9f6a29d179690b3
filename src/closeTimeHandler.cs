/*
 * Every second, it reads the minutes from the time label and prices them at 1.5 stars per minute.
 * payStars then takes that price from UserProfile.stars, or opens the starless panel if there are
 * too few.
 */
using UnityEngine;
public class closeTimeHandler : MonoBehaviour {

	public UILabel nrOfStars;
	public UILabel time;
	string[] timeSplitted;
	public int minutes;
	public TweenAlpha starslessPanel;
	public TweenScale useButtonGO;
	public GameObject timeHandlerGO;
	public UserProfile user;
	public CarsArray cars;

	void  Start () {
		InvokeRepeating ("updateNoOfStarsTimeHandler", 1f, 1f);

	}

	void updateNoOfStarsTimeHandler(){
		// int.Parse throws if the text before the first colon is not an integer.
		timeSplitted = time.text.Split (new char[] {':'});
		minutes = int.Parse (timeSplitted[0]);
		// The cast truncates the price, so 7 minutes gives 10.5, which becomes 10 stars.
		nrOfStars.text = ((int)(minutes * 1.5)).ToString ();
	}

	public void payStars(){
		// The price is read back from the label, so payStars charges the last value shown.
		int priceOfTimer = int.Parse(nrOfStars.text);
		if(Settings.decripteaza(UserProfile.stars) < priceOfTimer){
			backButton.where = "starslessTimeHandler"; 
			starslessPanel.PlayForward();
		}
		else{
			//Play the animation on the button used
			useButtonGO.PlayForward();
			UserProfile.stars =  Settings.cripteaza(Settings.decripteaza(UserProfile.stars) - priceOfTimer);
			timeHandlerGO.SetActive(false);
			ES2.Save(UserProfile.stars, "Stars");
			cars.carHold = 0;
			ES2.Save(0, "carHold_" + CarsArray.currentGarageViewCar);
			user.updateStatusBar();
		}
	}

}
