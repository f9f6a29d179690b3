// Plain stand-in for the AdBuddiz ad service: shows no ad.
public static class AdBuddizBinding
{
	public static void ShowAd() { UnityEngine.Engine.Log("AdBuddiz: no ad shown."); }
}
