using UnityEngine;

/// <summary>
/// Set when the player's race ends, so the free camera stops.
/// </summary>
public class triggerFreeCam : MonoBehaviour {
	public static bool disableCam;
}
