/*
 * Shows tier C's or B's requirement label when Settings.decripteaza(UserProfile.level) is below C
 * (70) or B (30); each check first hides both labels, and the A check only hides them.
 */
using UnityEngine;

public class minLevelNeeded : MonoBehaviour {
		public UILabel lB,lC;
		public static int C=70, B=30;
	
	public void checkCLevelLabel()
	{
			lC.enabled=false;
			lB.enabled=false;
			if(Settings.decripteaza(UserProfile.level)<C)
			{
				lC.enabled=true;
			}
			else lC.enabled=false;
	}
	public void checkBLevelLabel()
	{
			lC.enabled=false;
			lB.enabled=false;
			if(Settings.decripteaza(UserProfile.level)<B)
			{
				lB.enabled=true;
			}
			else lB.enabled=false;
	}
	public void checkALevelLabel()
	{
			lC.enabled=false;
			lB.enabled=false;
	}
	
}
