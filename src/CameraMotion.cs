using UnityEngine;

public class CameraMotion : MonoBehaviour
{
	Vector3 rest;

	void Start()
	{
		rest = transform.localEulerAngles;
	}

	void Update()
	{
		// Wheel rotation times 20 adds to the resting yaw, times 10 to the resting roll, in degrees.
		transform.localRotation = Quaternion.Euler(rest.x, rest.y + readWheelRotations.rotation * 20,
												 rest.z + readWheelRotations.rotation * 10
												 );
	}
}
