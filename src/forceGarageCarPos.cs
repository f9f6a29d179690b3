using UnityEngine;

public class forceGarageCarPos : MonoBehaviour {

	// Update is called once per frame
	void Update () {

        // Pins the object tagged Car to this spot every frame; this throws if no object carries
        // that tag.
        GameObject.FindGameObjectWithTag("Car").GetComponent<Transform>().position = transform.position;
	}
}
