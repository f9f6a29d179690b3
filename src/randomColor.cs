/*
 * In the garage, stores a random value in color[0]: tens digit 0 to 2 and units 1 to 8, since int
 * Random.Range excludes its maximum.
 */
using UnityEngine;

public class randomColor : MonoBehaviour 
{

	public static int[] color = new int[8];
    void Start()
    {
	if(staticVars.inGarage)
	{
	color[0] = (Random.Range (0, 3) * 10) + Random.Range (1, 9);
	}
    }
}
