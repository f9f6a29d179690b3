using UnityEngine;

/// <summary>
/// Dashboard text showing the car's speed.
/// </summary>
public class digitalDash : MonoBehaviour {

    public TextMesh text;
    public IRDSCarControllInput car;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Speed times 3.6 converts m/s to km/h and truncates it: 25 m/s shows as 90.
        text.text = ((int)(car.GetCarSpeed() * 3.6)) + "";
	}
}
