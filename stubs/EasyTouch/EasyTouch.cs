// Plain stand-in for EasyTouch (touch input): the swipe events that the host raises as a touch
// screen would.
using System;
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
	public enum SwipeType { None, Left, Right, Up, Down }

	public static event Action<Gesture> On_SwipeStart;
	public static event Action<Gesture> On_Swipe;
	public static event Action<Gesture> On_SwipeEnd;

	/// <summary>For the host: one finger swiping across the screen.</summary>
	public static void RaiseSwipe(SwipeType direction)
	{
		Gesture gesture = new Gesture { fingerIndex = 0, swipe = direction };
		On_SwipeStart?.Invoke(gesture);
		On_Swipe?.Invoke(gesture);
		On_SwipeEnd?.Invoke(gesture);
	}
}

public class Gesture
{
	public int fingerIndex;
	public EasyTouch.SwipeType swipe;
	public Vector2 position;
	/// <summary>The touch's point in the world, at the given distance from the camera.</summary>
	public Vector3 GetTouchToWordlPoint(float z) { return new Vector3(position.x, position.y, z); }
}
