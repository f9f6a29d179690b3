/*
 * Starts or stops rotation by activating or deactivating the object holding the assigned rotate
 * component.
 */
using UnityEngine;

public class Garage : MonoBehaviour
{
public rotate Rotation;
void Start()
	{
	
	}
	
	void Update()
	{
		
	}

	public void startRotation()
	{
		Rotation.gameObject.SetActive(true);
	}
	public void stopRotation()	
	{
		Rotation.gameObject.SetActive(false);
	}
}
