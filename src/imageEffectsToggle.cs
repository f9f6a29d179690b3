/*
 * Switches the first two effects components on or off together to match the saved BloomEffect
 * flag, at start and whenever checkSettings is called.
 */
using UnityEngine;

public class imageEffectsToggle : MonoBehaviour 
{
	public MonoBehaviour[] effects;
	void Start ()
	{
		checkSettings();
	}
	public void checkSettings()
	{
		if (ES2.Load<bool>("BloomEffect"))
		{
			effects[0].enabled = true;
			effects[1].enabled = true;
		}
		else
		{
			effects[0].enabled = false;
			effects[1].enabled = false;
		}
	}
}
