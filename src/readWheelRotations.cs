/*
 * Rolls the interior race camera with the device's sideways tilt. Start fetches the camera only in
 * a race; Update acts only while that camera's target object is named Interior Close and the saved
 * layoutControl is layout1 or layout2.
 */
using UnityEngine;

public class readWheelRotations : MonoBehaviour 
{
    public Transform wheel;
    public static float rotation;
    public Transform camera;
    public IRDSCarCamera irdscarcam;
		void Start ()
    {
        if (staticVars.inRace)
        {
            camera = GameObject.Find("IRDSManager/Main_Camera").GetComponent<Transform>();
            irdscarcam = GameObject.Find("IRDSManager/Main_Camera").GetComponent<IRDSCarCamera>();
        }
    }

    void Update()
    {

        if (irdscarcam && irdscarcam.c.gameObject && irdscarcam.c.gameObject.name == "Interior Close")
        {
            if (ES2.Load<string>("layoutControl") == "layout1" || ES2.Load<string>("layoutControl") == "layout2")
            {
                // Tilt within ±0.02 counts as level; beyond that the value is truncated to two
                // decimals, so 0.537 becomes 0.53, and this is used directly as the roll angle in
                // degrees.
                if (!(Input.acceleration.x > -0.02 && Input.acceleration.x < 0.02))
                {
                    rotation = (int)(Input.acceleration.x * 100) / 100f;
                }
                else
                    rotation = 0.0f;
                // Pitch and yaw stay as they are; only the Z roll follows the tilt.
                camera.transform.localEulerAngles = new Vector3(camera.transform.localEulerAngles.x, camera.transform.localEulerAngles.y, rotation);
            }
        }
    }
}
