using UnityEngine;

public class triggerImageEffects : MonoBehaviour {
		public MouseOrbit mouseOrbitCam;

		// Use this for initialization
		void Start () {
				
		}
		
		// Update is called once per frame
		void Update () {
				
		}

		/// <summary>
		/// Turns camera orbit control on or off, for example while a menu covers the view.
		/// </summary>
		public void enableMouseOrbit(){
				mouseOrbitCam.enabled = true;
		}

		public void disableMouseOrbit(){
				mouseOrbitCam.enabled = false;
		}
}
