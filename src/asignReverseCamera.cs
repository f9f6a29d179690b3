using UnityEngine;

public class asignReverseCamera : MonoBehaviour {
	public Transform camera;
	// Use this for initialization
	void Start () {        
	
	}
	
	// Update is called once per frame
	void Update () {
		// Looked up lazily once the race starts, since the camera object exists only then.
		if(staticVars.inEffectiveRace){
			if(!camera){
				camera = GameObject.Find("IRDSManager/Reverse_Camera").GetComponent<Transform>();
			}
			camera.position = this.transform.position;
			camera.rotation = this.transform.rotation;
		}
	}
}
