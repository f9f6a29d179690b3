/*
 * Instantiates a random track prefab from Resources on start and whenever NextTrack is called,
 * never repeating the previous index.
 */
using UnityEngine;

public class musicManager : MonoBehaviour {

	string[] songs = new string[] {"Bullet to the sky", "Extreme Sports",
	"Firestorm" , "Genghis" , "Motherfoder" , "Motoring" , "Rumpus" };

	int currentSongNr;
	int lastSong = -1;
	// Use this for initialization
	void Start () 
	{
		NextTrack();
			
	}
	public void NextTrack()
	{
		// lastSong starts at -1, so the first roll always passes; the list needs at least two
		// names for this loop to end.
		do
		{
			currentSongNr =Random.Range(0,songs.Length);
		}while(currentSongNr == lastSong);
		lastSong = currentSongNr;
		Instantiate(Resources.Load("Music/[SONG] "+songs[currentSongNr]));
	}
}
