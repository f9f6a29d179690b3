/*
 * t1 plays in reverse after out1 seconds and t2 plays forward after in2 seconds, each only once.
 */
using UnityEngine;

public class fade : MonoBehaviour {

	public TweenAlpha t1;
	public TweenAlpha t2;
	public float out1;
	public float in2;
	// Use this for initialization
	void Start () {
		InvokeRepeating("outT1", out1, 1f);
		InvokeRepeating("inT2", in2, 1f);
	}

	void outT1(){
		t1.PlayReverse();
		CancelInvoke("outT1");
	}

	void inT2(){
		t2.PlayForward();
		CancelInvoke("inT2");
	}
}
