using UnityEngine;

public class raceSettings : MonoBehaviour 
{
	public float speedCornerFactor;
    public IRDSCarControllerAI x;
	// Use this for initialization
	void Start () 
	{
		

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
