/*
 * Sets up one career track button from a star value read at index id of a tier array: configureA
 * reads tier.tierAstars, configureB reads tierBstars and configureC reads tierCstars, and they are
 * otherwise alike. A value of -1 locks the track: it shows lacat, hides tipCursa and every star
 * object, disables the button collider and plays the colored tween forward. Any other value hides
 * lacat, shows tipCursa and enables the collider, and the value picks which star object is shown.
 */
using UnityEngine;

public class everyTrackCarrer : MonoBehaviour {

    /// <summary>
    /// Index used in all three tier star arrays, so it must be within the bounds of whichever array
    /// is read.
    /// </summary>
    public int id;
    public string tierCar;
    public GameObject lacat;
    public GameObject tipCursa;
    public GameObject Stars;
    public GameObject Stars1;
    public GameObject Stars2;
    public BoxCollider buttonCollider;
    public TweenColor colored;

    bool configured;
    public void configureA ()
    {
		if(tier.tierAstars[id] == -1)
        {
            lacat.SetActive(true);
            tipCursa.SetActive(false);
            Stars.SetActive(false);
            Stars1.SetActive(false);
            Stars2.SetActive(false);
            buttonCollider.enabled = false;

            // The tween is only played forward; the unlocked branch does not reverse it.
            colored.PlayForward();
        }
        else
        {
            lacat.SetActive(false);
            tipCursa.SetActive(true);

            // The values map to star objects out of name order: 1 shows Stars, 2 shows Stars2, 3
            // shows Stars1, and 0 hides all three.
            if(tier.tierAstars[id] == 1)
            {
                Stars.SetActive(true);
                Stars2.SetActive(false);
                Stars1.SetActive(false);
            }
            else
            if (tier.tierAstars[id] == 2)
            {
                Stars2.SetActive(true);
                Stars.SetActive(false);
                Stars1.SetActive(false);
            }
            else
            if (tier.tierAstars[id] == 3)
            {
                Stars1.SetActive(true);
                Stars2.SetActive(false);
                Stars.SetActive(false);
            }
            else
            if (tier.tierAstars[id] == 0)
            {
                Stars1.SetActive(false);
                Stars2.SetActive(false);
                Stars.SetActive(false);
            }

            // An unlocked track enables the collider again, as configureB and configureC do.
            buttonCollider.enabled = true;
        }
	}

    /// <summary>
    /// Same as configureA but reads tier.tierBstars.
    /// </summary>
    public void configureB()
    {
        if (tier.tierBstars[id] == -1)
        {
            lacat.SetActive(true);
            tipCursa.SetActive(false);
            Stars.SetActive(false);
            Stars1.SetActive(false);
            Stars2.SetActive(false);
            buttonCollider.enabled = false;

            colored.PlayForward();
        }
        else
        {
            lacat.SetActive(false);
            tipCursa.SetActive(true);

            // Same mapping as configureA: 1 shows Stars, 2 shows Stars2, 3 shows Stars1.
            if (tier.tierBstars[id] == 1)
            {
                Stars.SetActive(true);
                Stars2.SetActive(false);
                Stars1.SetActive(false);
            }
            else
            if (tier.tierBstars[id] == 2)
            {
                Stars2.SetActive(true);
                Stars.SetActive(false);
                Stars1.SetActive(false);
            }
            else
            if (tier.tierBstars[id] == 3)
            {
                Stars1.SetActive(true);
                Stars2.SetActive(false);
                Stars.SetActive(false);
            }
            else
            if (tier.tierBstars[id] == 0)
            {
                Stars1.SetActive(false);
                Stars2.SetActive(false);
                Stars.SetActive(false);
            }

            buttonCollider.enabled = true;
        }
    }

    /// <summary>
    /// Same as configureA but reads tier.tierCstars, with the same star mapping.
    /// </summary>
    public void configureC()
    {
        if (tier.tierCstars[id] == -1)
        {
            lacat.SetActive(true);
            tipCursa.SetActive(false);
            Stars.SetActive(false);
            Stars1.SetActive(false);
            Stars2.SetActive(false);
            buttonCollider.enabled = false;

            colored.PlayForward();
        }
        else
        {
            lacat.SetActive(false);
            tipCursa.SetActive(true);

            if (tier.tierCstars[id] == 1)
            {
                Stars.SetActive(true);
                Stars2.SetActive(false);
                Stars1.SetActive(false);
            }
            else
            if (tier.tierCstars[id] == 2)
            {
                Stars2.SetActive(true);
                Stars.SetActive(false);
                Stars1.SetActive(false);
            }
            else
            if (tier.tierCstars[id] == 3)
            {
                Stars1.SetActive(true);
                Stars2.SetActive(false);
                Stars.SetActive(false);
            }
            else
            if (tier.tierCstars[id] == 0)
            {
                Stars1.SetActive(false);
                Stars2.SetActive(false);
                Stars.SetActive(false);
            }

            buttonCollider.enabled = true;
        }   
    }
}
