/*
 * Each Down Arrow press hides whichever of a, b or c is active and shows the next one, cycling a,
 * b, c and back to a, while the object drifts right every frame.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	public GameObject a;
	public GameObject b;
	public GameObject c;
	public int x;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.DownArrow)){
			print("X");
			// If x is outside 0 to 2, presses only print and switch nothing.
			if(x == 0){
				a.SetActive(false);
				b.SetActive(true);
				x = 1;
			}	
			else if(x == 1){
				b.SetActive(false);
				c.SetActive(true);
				x = 2;
			}	
			else if(x == 2){
				c.SetActive(false);
				a.SetActive(true);
				x = 0;
			}
		}
		transform.Translate(new Vector3(0.5f * Time.deltaTime, 0,0));
	}
}
