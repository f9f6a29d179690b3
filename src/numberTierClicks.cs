using UnityEngine;

public class numberTierClicks : MonoBehaviour {

	//Stores the number of cliks for each tier
	public static int a;
	public static int b;
	public static int c;

	/// <summary>
	/// Counting one tier resets the other two, restarting their counts.
	/// </summary>
	public static void  addA () {
		a++;
		b = 0;
		c = 0;
	}

	public static void  addB () {
		b++;
		a = 0;
		c = 0;
	}

	public static void addC () {
		c++;
		a = 0;
		b = 0;
	}

	void Start () {
		c = b = a = 0;
	}
}
