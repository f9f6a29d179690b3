using UnityEngine;

public class Swipe : MonoBehaviour 
{
    // Store a reference to the swipe trail object.
    private GameObject trail;
    public tier tierObj;
    public AudioSource swypeSound;

    #region Monobehaviour callbacks
    /// <summary>
    /// This function is called every time the MonoBehavior is enabled. Used for event subscription.
    /// </summary>
    private void OnEnable() 
    {
        // Subscribe at the global events.
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }

    /// <summary>
    /// This function is called when the behaviour becomes disabled or inactive. Used for event unsubscription.
    /// </summary>
    private void OnDisable() 
    {
        // EasyTouch events are static, so handlers left subscribed would keep firing for a
        // disabled component.
        UnsubscribeEvent();
    }

    /// <summary>
    /// This function is called when the MonoBehaviour will be destroyed. Ensure that all events are unsubscribed.
    /// </summary>
    private void OnDestroy() 
    {
        // Removing a handler that is not subscribed has no effect, so repeating this after
        // OnDisable is harmless.
        UnsubscribeEvent();
    }
    #endregion

    /// <summary>
    /// Unsubscribe events.
    /// </summary>
    private void UnsubscribeEvent() 
    {
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }

    // Use this for initialization
    void Start () 
    {
    }
	
    /// <summary>
    /// The global swipe start event handler.
    /// Create a swipe trail object.
    /// </summary>
    /// <param name="gesture">State of the finger.</param>
    private void On_SwipeStart(Gesture gesture)
    {
        // Only the first finger gets a trail, and only while none exists; Unity compares a
        // destroyed object equal to null, so after Destroy the next swipe can create a new trail.
        if( gesture.fingerIndex == 0 && trail == null) // Control only the first finger
        {
            Vector3 trailInitialPosition = gesture.GetTouchToWordlPoint(5.0f);
            trail = Instantiate(Resources.Load("Trail"),trailInitialPosition, Quaternion.identity) as GameObject;     
        }       
    }

    /// <summary>
    /// The global swipe event handler.
    /// Nothing.
    /// </summary>
    /// <param name="gesture">State of the finger.</param>
    private void On_Swipe(Gesture gesture)
    { 
        if( trail != null)
        {
        }
    }

    /// <summary>
    /// The global swipe end event handler.
    /// Moves the tier view left or right and plays the swipe sound.
    /// </summary>
    /// <param name="gesture">Finger State</param>
    private void On_SwipeEnd(Gesture gesture)
    {
		if (trail != null) {

			Destroy (trail);
			// Swipes move tiers only on these six tier screens.
			if (backButton.where == "TierF" || backButton.where == "TierE" || backButton.where == "TierD" || backButton.where == "TierC" || backButton.where == "TierB" || backButton.where == "TierA") {

				// The direction is matched by its enum name.
				if (gesture.swipe.ToString ().Equals ("Right")) {
					if (tierObj.moveRight ()) {
						swypeSound.Play ();
					}
				}
				if (gesture.swipe.ToString ().Equals ("Left")) {
					if (tierObj.moveLeft ()) {
						swypeSound.Play ();
					}
				}
			}
		}
    }
}
