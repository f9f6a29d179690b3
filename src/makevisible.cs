using UnityEngine;

public class makevisible : MonoBehaviour {

	public GameObject go;
	public UISprite sprite;

	public string tier; //A, B, C

	public TweenPosition tween;

	//Show the panel only when the correct number of clicks happend
	public void makeVisible(){

		// The panel opens only when its own tier's count is exactly 1, so a second click on the
		// same tier skips it.
		if( (this.tier == "C" && numberTierClicks.c == 1) || 
			(this.tier == "B" && numberTierClicks.b == 1) ||
		   	(this.tier == "A" && numberTierClicks.a == 1)){
			 go.SetActive(true);
			tween.PlayReverse();
			backButton.where = "Tier" + this.tier;
		}

	}

	public void makeInvisible(){
		go.SetActive(false);
	}

}
