/*
 * openRace starts the race view: it plays the texture alpha tween, activates the music and scene
 * controller objects, enables the scene's CarControllerA and calls its activeSceneController, then
 * enables the audio listener and the IRDSCarCamera beside it.
 */
using UnityEngine;

public class sceneController2 : MonoBehaviour
{
	public TweenAlpha texture;
	public GameObject music;
	public GameObject sceneController;
	public AudioListener audio;
	public void openRace()
	{
		texture.PlayForward();
		music.SetActive(true);
		sceneController.SetActive(true);
		FindObjectOfType<CarControllerA>().enabled = true;
		FindObjectOfType<CarControllerA>().activeSceneController();
		audio.enabled = true;
		audio.GetComponent<IRDSCarCamera>().enabled=true;
	}
}
