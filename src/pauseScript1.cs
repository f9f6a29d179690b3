/*
 * Escape toggles pause: pausing sets Time.timeScale to 0 and plays the background and button
 * tweens forward, and resuming reverses them and restores scale 1. pauseButton2 is optional and is
 * skipped when unassigned.
 */
using UnityEngine;

public class pauseScript1 : MonoBehaviour {
	
	public TweenPosition pauseBackground;
	public TweenScale pauseButton1 , pauseButton2 , pauseButton3 , pauseButton4;
	
	private bool paused;
	
	public
	IRDSCarControllerAI ccai;

	/// <summary>
	/// The car controller is taken from the object tagged Player, replacing any value set in the
	/// inspector.
	/// </summary>
	void Start () {
		ccai =
			GameObject.FindGameObjectWithTag("Player").GetComponent<IRDSCarControllerAI> ();
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!paused)
			{
				Time.timeScale = 0;
				pauseBackground.PlayForward();
				pauseButton1.PlayForward();
				if(pauseButton2)
				{
				pauseButton2.PlayForward();
				}
				pauseButton3.PlayForward();
				pauseButton4.PlayForward();
				paused = true;
			}
			else if(paused)
			{
				Time.timeScale = 1;
				pauseBackground.PlayReverse();
				pauseButton1.PlayReverse();
				if(pauseButton2)
				{
					pauseButton2.PlayReverse();
				}
				pauseButton3.PlayReverse();
				pauseButton4.PlayReverse();
				paused = false;
			}
		}
	}
	
	/// <summary>
	/// Resets the time scale and the paused flag but leaves the tweens where they are.
	/// </summary>
	public void restoreTime()
	{
		Time.timeScale = 1;
		paused = false;
	}
	
	public void MainMenu()
	{
		Application.LoadLevelAsync("Meniu");
	}
	
	/// <summary>
	/// Unpauses the same way Escape does, then asks the player's controller to flip the car.
	/// </summary>
	public void FlipCar()
	{
		Time.timeScale = 1;
		pauseBackground.PlayReverse();
		pauseButton1.PlayReverse();
		if(pauseButton2)
		{
			pauseButton2.PlayReverse();
		}
		pauseButton3.PlayReverse();
		pauseButton4.PlayReverse();
		ccai.FlipCar();
		paused = false;
	}
	
	public void Quit()
	{
		Application.Quit();
	}
}
