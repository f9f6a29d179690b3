// Plain stand-in for the Energy Bar Toolkit's bar: it holds the value that the scripts set.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent;
}
