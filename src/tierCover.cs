/*
 * Shows three stacked tier cards. Each goTo method counts the click, brings its card to depth 0 at
 * full scale with the others behind and smaller, shows its overlay and greys the rest. For B and
 * C, if the decoded profile level is below minLevelNeeded, the method instead hides the overlay,
 * disables that card's collider and greys the card after 0.2 s.
 */
using UnityEngine;

public class tierCover : MonoBehaviour {
		public UISprite spriteC;
		public UISprite spriteB;
		public UISprite spriteA;
		public TweenScale scaleC;
		public TweenScale scaleB;
		public TweenScale scaleA;
		public GameObject black2C;
		public GameObject black2B;
		public GameObject black2A;
		public BoxCollider boxC;
		public BoxCollider boxB;

		void Start () {
				spriteC.depth = -2;
				spriteB.depth = -1;
				spriteA.depth = 0;
				scaleA.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				scaleB.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				scaleC.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				black2A.SetActive(false);
				black2B.SetActive(false);
				black2C.SetActive(false);
				spriteA.color = Color.grey;
				spriteB.color = Color.grey;
				spriteC.color = Color.grey;
		}

		public void goToTierC(){
			numberTierClicks.addC();
				// Tweening from the current scale lets a new selection start from wherever an
				// unfinished tween left the cards.
				scaleC.SetStartToCurrentValue();
				scaleB.SetStartToCurrentValue();
				scaleA.SetStartToCurrentValue();
				// NGUI draws higher depth on top, so C at 0 covers B at -4 and A at -5.
				spriteC.depth = 0;
				spriteB.depth = -4;
				spriteA.depth = -5;
				scaleC.to = new Vector3(1f, 1f, 1f);
				scaleB.to = new Vector3(0.9f, 0.9f, 0.9f);
				scaleA.to = new Vector3(0.8f, 0.8f, 0.8f);
				scaleC.Play();
				scaleB.Play();
				scaleA.Play();
				black2A.SetActive(false);
				black2B.SetActive(false);
				black2C.SetActive(true);
				if(Settings.decripteaza(UserProfile.level) < minLevelNeeded.C){
						black2C.SetActive(false);
						boxC.enabled = false;
						InvokeRepeating("makeCgray", 0.2f, 1f);
				}
				// Re-enables B in case goToTierB locked it; goToTierA touches neither collider.
				boxB.enabled = true;
				spriteA.color = Color.grey;
				spriteB.color = Color.grey;
		}

		public void goToTierB(){
			numberTierClicks.addB();
				scaleC.SetStartToCurrentValue();
				scaleB.SetStartToCurrentValue();
				scaleA.SetStartToCurrentValue();
				spriteC.depth = -1;
				spriteB.depth = 0;
				spriteA.depth = -5;
				scaleC.to = new Vector3(0.9f, 0.9f, 0.9f);
				scaleB.to = new Vector3(1f, 1f, 1f);
				scaleA.to = new Vector3(0.9f, 0.9f, 0.9f);
				scaleC.Play();
				scaleB.Play();
				scaleA.Play();
				black2A.SetActive(false);
				black2B.SetActive(true);
				if(Settings.decripteaza(UserProfile.level) < minLevelNeeded.B){
						black2B.SetActive(false);
						boxB.enabled = false;
						InvokeRepeating("makeBgray", 0.2f, 1f);
				}
				boxC.enabled = true;
				black2C.SetActive(false);
				spriteA.color = Color.grey;
				spriteC.color = Color.grey;
		}

		public void goToTierA(){
			numberTierClicks.addA();
				scaleC.SetStartToCurrentValue();
				scaleB.SetStartToCurrentValue();
				scaleA.SetStartToCurrentValue();
				spriteC.depth = -2;
				spriteB.depth = -1;
				spriteA.depth = 0;
				scaleC.to = new Vector3(0.8f, 0.8f, 0.8f);
				scaleB.to = new Vector3(0.9f, 0.9f, 0.9f);
				scaleA.to = new Vector3(1f, 1f, 1f);
				scaleC.Play();
				scaleB.Play();
				scaleA.Play();
				black2A.SetActive(true);
				black2B.SetActive(false);
				black2C.SetActive(false);
				spriteB.color = Color.grey;
				spriteC.color = Color.grey;
		}

		/// <summary>
		/// Both greying methods run once: CancelInvoke with no argument stops every pending invoke
		/// on this component, including the other one if both are waiting.
		/// </summary>
		void makeBgray(){
				spriteB.color = Color.grey;
				CancelInvoke();
		}

		void makeCgray(){
				spriteC.color = Color.grey;
				CancelInvoke();
		}
}
