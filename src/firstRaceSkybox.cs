using UnityEngine;

public class firstRaceSkybox : MonoBehaviour {

	/// <summary>
	/// Public so Unity serializes it and shows it in the Inspector.
	/// </summary>
	public Material firstRaceSkyboxMat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
