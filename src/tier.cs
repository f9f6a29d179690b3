/*
 * Runs a per-tier carousel of track screens. Each StartTier method loads or creates that tier's
 * saved star array, restores the tier's last screen index, and configures and shows that screen.
 * moveLeft and moveRight then step the index up or down, configuring and showing the new screen
 * and hiding the neighbour it came from.
 */
using UnityEngine;

public class tier : MonoBehaviour {
		public GameObject[] screensA;
		public GameObject[] screensB;
		public GameObject[] screensC;

		private int currentScreenView;
		private int test;
		private string currentTier;

		/// <summary>
		/// Statics shared by every instance; a loaded array takes its length from the save, not
		/// from these sizes.
		/// </summary>
		public static int[] tierAstars = new int[30];
		public static int[] tierBstars = new int[38];
		public static int[] tierCstars = new int[45];



		public static bool loaded = false;	

		void Start () {
		}

		public void StartTierA(){


			// On first run the array becomes 0 followed by -1s, for example 30 entries as [0, -1,
			// -1, ...], and is then saved.
			if(!ES2.Exists("tierAstars")){

				for(int i = 0; i < tierAstars.Length; ++i){
					if(i == 0)
						tierAstars[i] = 0;
					else
						tierAstars[i] = -1;
				}
				
				ES2.Save(tierAstars, "tierAstars");
				
			}
			else{
				tierAstars = ES2.LoadArray<int>("tierAstars");
			}

				currentTier = "A";
				// Saving a default 0 first means the Load below always finds the key.
				if (!ES2.Exists("lastTierA")) {
						ES2.Save(0,"lastTierA");
				}
				// The saved index must be a valid index of screensA; this class writes lastTierA
				// only with the default 0.
				currentScreenView = ES2.Load<int> ("lastTierA");
				screensA [currentScreenView].GetComponent<everyTrackCarrer> ().configureA ();
				screensA [currentScreenView].SetActive (true);
		}

		/// <summary>
		/// Same steps as StartTierA, with the B keys and a 38-entry default array.
		/// </summary>
		public void StartTierB(){

			if(!ES2.Exists("tierBstars")){
				
				for(int i = 0; i < tierBstars.Length; ++i){
					if(i == 0)
						tierBstars[i] = 0;
					else
						tierBstars[i] = -1;
				}
				
				ES2.Save(tierBstars, "tierBstars");
				
			}
			else{
				tierBstars = ES2.LoadArray<int>("tierBstars");
			}
				currentTier = "B";
				if (!ES2.Exists ("lastTierB")) {
						ES2.Save(0,"lastTierB");
				}
				currentScreenView = ES2.Load<int> ("lastTierB");
				screensB[currentScreenView].GetComponent<everyTrackCarrer>().configureB();
				screensB[currentScreenView].SetActive(true);
		}

		/// <summary>
		/// Same steps with the C keys and a 45-entry default array.
		/// </summary>
		public void StartTierC(){

			if(!ES2.Exists("tierCstars")){
				
				for(int i = 0; i < tierCstars.Length; ++i){
					if(i == 0)
						tierCstars[i] = 0;
					else
						tierCstars[i] = -1;
				}
				
				ES2.Save(tierCstars, "tierCstars");
				
			}
			else{
				tierCstars = ES2.LoadArray<int>("tierCstars");
			}

				currentTier = "C";
				if (!ES2.Exists ("lastTierC")) {
						ES2.Save(0,"lastTierC");
				}
				currentScreenView = ES2.Load<int> ("lastTierC");
				screensC [currentScreenView].GetComponent<everyTrackCarrer> ().configureC ();
				screensC [currentScreenView].SetActive (true);
		}

		void Update () {
				// Right arrow steps to the previous screen and left arrow to the next, following
				// the direction of the two methods below.
				if (Input.GetKeyDown (KeyCode.RightArrow)) {
						moveRight ();
				} else if (Input.GetKeyDown (KeyCode.LeftArrow)) {
						moveLeft ();
				}
		}

		/// <summary>
		/// Steps to the next screen of the private currentTier; with 5 screens at index 4 the check
		/// 5 &lt; 5 fails and it returns false. It also returns false while an invoke named
		/// moveLeft2 is pending, or before any StartTier call has set the tier.
		/// </summary>
		public bool moveLeft(){
				if(currentTier == "A"){
						if (currentScreenView + 1 < screensA.Length && !IsInvoking ("moveLeft2")) {
								++currentScreenView;
								screensA [currentScreenView].GetComponent<everyTrackCarrer> ().configureA ();
								screensA [currentScreenView].SetActive (true);
								screensA [currentScreenView - 1].SetActive (false);
								return true;
						}
				}
				else if(currentTier == "B"){
						if(currentScreenView + 1 < screensB.Length && !IsInvoking ("moveLeft2")){
								++currentScreenView;
								screensB[currentScreenView].GetComponent<everyTrackCarrer>().configureB();
								screensB[currentScreenView].SetActive(true);
								screensB[currentScreenView-1].SetActive(false);
								return true;
						}
				}
				else if(currentTier == "C"){
						if(currentScreenView + 1 < screensC.Length && !IsInvoking ("moveLeft2")){
								++currentScreenView;
								screensC[currentScreenView].GetComponent<everyTrackCarrer>().configureC();
								screensC[currentScreenView].SetActive(true);
								screensC[currentScreenView-1].SetActive(false);
								return true;
						}
				}
				return false;
		}

		public bool moveRight(){
				// Decrements before checking the tier, and returns true whenever the index was
				// above zero and no moveRight2 invoke is pending.
				if (currentScreenView > 0 && !IsInvoking ("moveRight2")) {
						--currentScreenView;
						if (currentTier == "A") {
								screensA [currentScreenView].GetComponent<everyTrackCarrer> ().configureA ();
								screensA [currentScreenView].gameObject.SetActive (true);
								screensA [currentScreenView + 1].gameObject.SetActive (false);
						} else if (currentTier == "B") {
								screensB [currentScreenView].GetComponent<everyTrackCarrer> ().configureB ();
								screensB [currentScreenView].gameObject.SetActive (true);
								screensB [currentScreenView + 1].gameObject.SetActive (false);
						} else if (currentTier == "C") {
								screensC [currentScreenView].GetComponent<everyTrackCarrer> ().configureC ();
								screensC [currentScreenView].gameObject.SetActive (true);
								screensC [currentScreenView + 1].gameObject.SetActive (false);
						}
						return true;
				}
				return false;
		}
}
