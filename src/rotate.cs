using UnityEngine;

public class rotate : MonoBehaviour {
	
	public Transform camera;
	/// <summary>
	/// Only camera is rotated; turntable is not used in this script.
	/// </summary>
	public Transform turntable;
	public Transform car;

	// Use this for initialization
	void Start ()
	{
		// Despite its name, car is given the "Turntable" transform.
		car = GameObject.Find("Turntable").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Orbits at 10 degrees per second, anticlockwise around Y.
		camera.Rotate(new Vector3(0 ,-10*Time.deltaTime , 0));
	}
}
