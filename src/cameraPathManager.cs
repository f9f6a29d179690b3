/*
 * Plays an intro made of three camera paths in turn. Each path object stays active for a fixed
 * delay before the next one takes over. At the end, the race camera, GUI layers and waypoints turn
 * on and staticVars.inEffectiveRace is set. skipPath jumps straight to that last step.
 */
using UnityEngine;

public class cameraPathManager : MonoBehaviour {


public GameObject path1,path2,path3;
public GameObject waypointsGO;
public IRDSCarCamera camera;
public GUILayer gui1;
public GUILayer gui2;
public TweenAlpha skipPanel1;
public BoxCollider skipColl1;


	// Use this for initialization
	void Start () {		
			
			if(skipPanel1){
				skipPanel1.PlayForward();
				// The skip collider turns on half a second after the panel starts to appear.
				InvokeRepeating("StartCollider1",0.5f,0.5f);
			}
			gui1.enabled = false;
			gui2.enabled = false;

			waypointsGO.SetActive(false);
			path1.SetActive(true);

			// Each step uses InvokeRepeating and cancels itself on its first call, so it runs
			// once: path1 lasts 4.4 s, path2 4 s and path3 5 s.
			InvokeRepeating("setPath2",4.4f,5.0f);
	}
	private void setPath2(){
		CancelInvoke("setPath2");
		path1.SetActive(false);
		path2.SetActive(true);
		InvokeRepeating("setPath3",4.0f,5.0f);
	}
	private void setPath3(){
		CancelInvoke("setPath3");
		path2.SetActive(false);
		path3.SetActive(true);	
		InvokeRepeating("setCamera",5.0f,5.0f);					
	}
	
	private void setCamera(){
		staticVars.inEffectiveRace = true;
		gui1.enabled = true;
		gui2.enabled = true;
		
		CancelInvoke("setCamera");
		waypointsGO.SetActive(true);
		path3.SetActive(false);
		camera.enabled = true;
		if(skipPanel1){
			skipPanel1.PlayReverse();
		}
	}
	
	/// <summary>
	/// Pending steps are cancelled before setCamera runs, so a later timer cannot switch a path
	/// back on.
	/// </summary>
	public void skipPath(){
		CancelInvoke("setPath2");
		CancelInvoke("setPath3");
		path1.SetActive(false);
		path2.SetActive(false);
		setCamera();
	}
private void StartCollider1(){
	skipColl1.enabled = true;
	CancelInvoke ("StartCollider1");
}
}
