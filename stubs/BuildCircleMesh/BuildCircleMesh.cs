// Plain stand-in for the circle-mesh script that draws the level ring: it holds its start angle.
using UnityEngine;

public class BuildCircleMesh : MonoBehaviour
{
	public float startAngle;
}
