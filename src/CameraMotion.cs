using UnityEngine;

public class CameraMotion : MonoBehaviour
{

	void Start()
	{
	}

	void Update()
	{
		// Wheel rotation times 20 adds to yaw, times 10 to roll, in degrees.
		transform.localRotation = Quaternion.Euler(transform.localRotation.x, transform.localRotation.y + readWheelRotations.rotation * 20,
												 transform.localRotation.z + readWheelRotations.rotation * 10
												 );
	}
}
