using UnityEngine;

/// <summary>
/// Keeps this component's object alive across scene loads.
/// </summary>
public class dontdistroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Each scene load that creates another copy adds a duplicate, since nothing here checks
        // for one.
        Object.DontDestroyOnLoad(this);
	}
}
