/*
 * Changes the wheel material's texture and shows or hides the rim objects by speed band. The rims
 * show only in the lowest band, and one of three textures is used for the bands up to 120. state
 * remembers the current band, so the texture and rims change only when the band changes.
 */
using UnityEngine;

public class blurWheels : MonoBehaviour {

	public IRDSCarControllInput car;
	public GameObject rim1;
	public GameObject rim2;
	public GameObject rim3;
	public GameObject rim4;
	public Material material;
	public Texture2D texture1;
	public Texture2D texture2;
	public Texture2D texture3;
	public Texture2D texture4;
	private int state;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Bands are on GetCarSpeed()*3.6, split at 30, 60, 90 and 120. At 120 or more no branch
		// matches, so the 90–120 look stays.
		if(car.GetCarSpeed()*3.6 < 30 && state!=1){
			activateRims(true);
			material.SetTexture("_MainTex",texture1);			
			state = 1;
		}else if(car.GetCarSpeed()*3.6 >= 30 && car.GetCarSpeed()*3.6 < 60 && state!=2){
			activateRims(false);
			material.SetTexture("_MainTex",texture2);
			state = 2;		
		}else if(car.GetCarSpeed()*3.6 >= 60 && car.GetCarSpeed()*3.6 < 90 && state!=3){
			activateRims(false);
			material.SetTexture("_MainTex",texture3);					
			state = 3;
		}else if(car.GetCarSpeed()*3.6 >= 90 && car.GetCarSpeed()*3.6 < 120 && state!=4){
			activateRims(false);
			material.SetTexture("_MainTex",texture4);					
			state = 4;
		}		
	}
	
	/// <summary>
	/// true shows all four rims; false hides them.
	/// </summary>
	private void activateRims(bool how){
		if(how){
			rim1.SetActive(true);
			rim2.SetActive(true);
			rim3.SetActive(true);
			rim4.SetActive(true);
		}else{
			rim1.SetActive(false);
			rim2.SetActive(false);
			rim3.SetActive(false);
			rim4.SetActive(false);
		}
	}
	
}
