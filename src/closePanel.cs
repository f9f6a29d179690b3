/*
 * Keeps the panel visible at start only if staticVars.levelsPassed is nonzero, then resets it;
 * hideThis hides the panel.
 */
using UnityEngine;

public class closePanel : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if(staticVars.levelsPassed  == 0){
			gameObject.SetActive (false);	
		}	

		// Resetting after the check hides the panel on a later Start unless the count rises again.
		staticVars.levelsPassed = 0;
		
	}
	
	public void hideThis () {

		gameObject.SetActive (false);	
	}
}
