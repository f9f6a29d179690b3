using UnityEngine;

public class updateTweenPosRot : MonoBehaviour {
		private TweenPosition tweenPos;
		private TweenRotation tweenRot;
		private Transform transf;
		
		// Use this for initialization
		void Start () {
				tweenPos = GetComponent<TweenPosition>();
				tweenRot = GetComponent<TweenRotation>();
				transf = GetComponent<Transform>();
		}
		
		// Update is called once per frame
		void Update () {
				// Copies the current position and rotation into the tweens' start values every
				// frame, so a tween played later starts from where the object is then.
				tweenPos.from = transf.position;
				tweenRot.from = transf.eulerAngles;
		}
}
