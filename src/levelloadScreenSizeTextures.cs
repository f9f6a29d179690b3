/*
 * Both Unity callbacks are empty, so attaching this component changes nothing.
 */
using UnityEngine;

public class levelloadScreenSizeTextures : MonoBehaviour {
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
	
	}
}
