/*
 * Keeps one body from bodys visible on the car. Outside the garage, Awake shows the saved style
 * for the current garage car, and setView swaps the shown body.
 */
using UnityEngine;

public class carBodyStyle : MonoBehaviour {

	public GameObject[] bodys;
	public static bool refresh;
	private int view ;
	
	private void Awake(){
		
		if(!staticVars.inGarage){
			for(int i = 0;i<bodys.Length;i++){
				bodys[i].SetActive(false);
			}
			bodys[ES2.Load<int>("carBodyStyle_"+CarsArray.currentGarageViewCar)].SetActive(true);
			view = ES2.Load<int>("carBodyStyle_"+CarsArray.currentGarageViewCar);
		}
	}
	
	public void setView(int body){
		bodys[view].SetActive(false);
		view = body;
		bodys[view].SetActive(true);
	}
}
