/*
 * Every frame spins loading1 at 300 and loading2 at -1000 degrees per second about Z, kept
 * frame-rate independent by deltaTime.
 */
using UnityEngine;

public class loading : MonoBehaviour {
	
	public Transform loading1;
	public Transform loading2;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
		loading1.Rotate(new Vector3(0 ,0 ,300*Time.deltaTime));
		loading2.Rotate(new Vector3(0 ,0 ,-1000*Time.deltaTime));
	}
}
