using UnityEngine;

public class manageSong : MonoBehaviour {
	public static float volumeDown;
	AudioSource audio;
	musicManager Manager;
	public AudioSource camera;
	public bool Meniu;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		// The song plays through the main camera's AudioSource, so a "Main_Camera" object is
		// expected in the scene.
		camera = GameObject.Find("Main_Camera").GetComponent<AudioSource>();
		camera.clip = audio.clip;
		camera.Play();
		// Outside the menu each song schedules the next one a second after its own clip length,
		// then destroys itself.
		if(!Meniu)
		{
			Manager = GameObject.Find("[MUSIC]").GetComponent<musicManager>();
			// The clip length is truncated before adding 1, e.g. 183.7 s becomes a 184 s delay.
			InvokeRepeating("NextTrack" , (int)audio.clip.length+1 , 2);
			// The in-game volume is set on the camera source that plays the clip.
			camera.volume = ES2.Load<float>("GameMusic");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void NextTrack()
	{
		CancelInvoke("NextTrack");
		Manager.NextTrack();
		Destroy(this.gameObject);
	}
	public void changeVolume(float newVolume)
	{
		camera.volume = newVolume;
	}
}
