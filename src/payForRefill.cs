/*
 * Lets the player buy fuel slots with stars. Every 5 s, checking reads the filled count from
 * lastGasFilled and shows the missing slots with their bulk price at 4 stars each; for example, 2
 * filled gives "+3 Slots" for 12 stars.
 */
using UnityEngine;

public class payForRefill : MonoBehaviour {


	public UILabel maxSlots;
	public UILabel maxStars;
	public GameObject Slot1, SlotMax, textFull;
	public TweenAlpha noStarsAlert;
	public EnergyBar bar;
	public UserProfile userProf;
	int slots;
	// Use this for initialization
	void Start ()
	{
		InvokeRepeating("checking" ,0.01f , 5f);
	}
	public void checking()
	{
		slots = ES2.Load<int>("lastGasFilled");	
		maxSlots.text = "+"+(5-slots)+ " Slots";
		maxStars.text = ((5-slots)*4).ToString();
		// Below 4 both buy options show, at 4 only the single one shows, and at 5 the full text
		// replaces them; values above 5 leave the objects as they were.
		if(slots<4)
		{
			Slot1.SetActive(true);
			SlotMax.SetActive(true);
			textFull.SetActive(false);
		}
		else if(slots == 4)
		{
			Slot1.SetActive(true);
			SlotMax.SetActive(false);
			textFull.SetActive(false);
		}
		else if(slots == 5)
		{
			Slot1.SetActive(false);
			SlotMax.SetActive(false);
			textFull.SetActive(true);
		}
	}
	public void addOneStar()
	{
 		// A single slot costs 5 stars, more than the 4-per-slot bulk rate.
 		if(Settings.decripteaza(UserProfile.stars)<5)
		{
			noStarsAlert.PlayForward();
			return;
		}
		else
		{
		UserProfile.stars = Settings.cripteaza(Settings.decripteaza(UserProfile.stars)-5);
		ES2.Save(UserProfile.stars , "Stars");
		bar.valueCurrent++ ;
		ES2.Save(bar.valueCurrent,"lastGasFilled");
		// Only the refillNext save depends on this check; checking and the status bar update run
		// after every purchase.
		if(bar.valueCurrent == 5)
			ES2.Save( 0 , "refillNext");
			checking();
            userProf.updateStatusBar();
		}
	}
	public void addMaxStars()
	{
		slots = ES2.Load<int>("lastGasFilled");	
		if(Settings.decripteaza(UserProfile.stars)<((5-slots)*4))
		{
			noStarsAlert.PlayForward();
			return;
		}
		else
		{
		UserProfile.stars = Settings.cripteaza(Settings.decripteaza(UserProfile.stars)-((5-slots)*4));
		ES2.Save(UserProfile.stars , "Stars");
		bar.valueCurrent = 5 ;
		ES2.Save(bar.valueCurrent,"lastGasFilled");
		ES2.Save( 0 , "refillNext");
		checking();
            userProf.updateStatusBar();
		}
	}
}
