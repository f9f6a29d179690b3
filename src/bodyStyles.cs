/*
 * Lets the player browse, buy and install body styles for the garage car. catchParts reads the
 * car's ownership string, one character per style with '1' meaning owned, into parts, and sets
 * view to the installed style. nextBody and prevBody move view and show that body on the spawned
 * car clone. clickButton installs an owned style or buys one with stars, and checkButton sets the
 * button to Installed, Use or a price. catchParts must run first, since the other methods index
 * parts by view.
 */
using UnityEngine;

public class bodyStyles : MonoBehaviour {

	public int[] parts;
	public CarsArray car;
	public int view;
	
	public GameObject leftArrow;
	public GameObject rightArrow;
	
	public int price;
	public UILabel buttonText;
	public UITexture star;
	public UserProfile user;
	public TweenAlpha starsAlert;
	
	public void catchParts(){
		// A style costs a fifth of the car's star price in integer division, so 52 gives 10.
		price = car.carPriceStars/5;
		view = car.carBodyStyle;
		parts = new int[car.carBodys.Length];
		for(int i = 0;i<car.carBodys.Length;i++){
			parts[i] = car.carBodys[i]=='1'?1:0;
		}
		checkButton();
		if(car.carBodyStyle == 0){
			leftArrow.SetActive(false);
		}else{
			leftArrow.SetActive(true);
		}
		if(view == parts.Length-1){
			rightArrow.SetActive(false);
		}else{
			rightArrow.SetActive(true);
		}
	}
	
	/// <summary>
	/// Hiding the arrows at each end keeps view within 0..parts.Length-1. The car model is found by
	/// its prefab name plus Unity's "(Clone)" suffix.
	/// </summary>
	public void nextBody(){
		view ++;
		GameObject.Find(car.nameOfPrefab + "(Clone)").GetComponent<carBodyStyle>().setView(view);
		if(view == parts.Length-1){
			rightArrow.SetActive(false);
		}else{
			rightArrow.SetActive(true);
		}
		leftArrow.SetActive(true);
		checkButton();
	}
	
	public void prevBody(){
		view --;
		GameObject.Find(car.nameOfPrefab + "(Clone)").GetComponent<carBodyStyle>().setView(view);
		if(view == 0 ){
			leftArrow.SetActive(false);			
		}else{
			leftArrow.SetActive(true);
		}
		rightArrow.SetActive(true);
		checkButton();
	}
	
	public void checkButton(){
		if(view == car.carBodyStyle){
			star.alpha = 0;
			buttonText.text = "Installed";
		}else if(view != car.carBodyStyle && parts[view]==1){
			star.alpha = 0;
			buttonText.text = "Use";
		}else if(parts[view] == 0){
			star.alpha = 1;
			buttonText.text = "BUY - "+price;
		}
	}
	
	public void clickButton(){
		// Choosing an owned style saves it as the installed style for the current garage car.
		// Buying does not install the style; afterwards the button shows Use.
		if(view != car.carBodyStyle && parts[view]==1){
			car.carBodyStyle = view;
			ES2.Save(view,"carBodyStyle_"+CarsArray.currentGarageViewCar);
			buttonText.text = "Use";
		}else if(parts[view]==0){
			// price is compared with the decoded star count. If stars are short, the alert opens
			// and the back button state becomes AlertStars2.
			if(price>Settings.decripteaza(UserProfile.stars)){
				starsAlert.PlayForward();
				backButton.escAlertStars2();
			}else{
				// Stars are decoded, reduced, re-encoded and saved, then the ownership flags are
				// rebuilt and saved as a string.
				UserProfile.stars = Settings.cripteaza(Settings.decripteaza(UserProfile.stars)-price);
				ES2.Save(UserProfile.stars,"Stars");
				parts[view] = 1;
				// Rebuilding the string from parts turns {1,0,1} into "101", the format catchParts
				// reads.
				car.carBodys = string.Empty;
				for(int i = 0 ; i<parts.Length;i++){
					car.carBodys = car.carBodys + parts[i].ToString();
				}
				ES2.Save(car.carBodys,"carBodys_"+CarsArray.currentGarageViewCar);
			}
		}
		checkButton();
		user.updateStatusBar();
	}
	
	/// <summary>
	/// Puts the installed body back on the car model; view itself is not changed.
	/// </summary>
	public void setDefaultStyle(){
		if(view != car.carBodyStyle){
			GameObject.Find(car.nameOfPrefab + "(Clone)").GetComponent<carBodyStyle>().setView(car.carBodyStyle);
		}
	}
}
