/*
 * At start, with the static globalLights flag off, destroys the headlights object and gives
 * material the Diffuse shader; otherwise gives it Self-Illumin/Diffuse.
 */
using UnityEngine;

public class lights : MonoBehaviour 
{
	public GameObject headLights;
	public
	IRDSDrivetrain car;
	public Material material;
	public static bool globalLights=false;
	void Start () 
	{
		if (!globalLights)
		{
			Destroy(headLights);
			material.shader = Shader.Find("Diffuse");
		}
		else
		{
			material.shader = Shader.Find("Self-Illumin/Diffuse");
		}
	}
}
