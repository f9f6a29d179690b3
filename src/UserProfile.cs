/*
 * Keeps the player's money, stars and level progress in static fields in their encoded form. Start
 * loads each one from ES2 or saves an encoded default, then shows the decoded values on the status
 * labels and a progress ring. Other scripts, such as bodyStyles when it spends stars, change the
 * statics directly and then call updateStatusBar to redraw.
 */
using UnityEngine;

public class UserProfile : MonoBehaviour {
    
	/// <summary>
	/// These values are stored encoded by Settings.cripteaza or cripteazaL; decode them before
	/// doing arithmetic and re-encode before saving.
	/// </summary>
	public static long bani;
	public static int levelStart;
	public static int levelEnd;
	public static int levelCurrent;
	public static int level;
	public static int stars;
	
	public BuildCircleMesh LevelCircle;
	public Material LevelCircleMat;
	public UILabel UIBani;
	public UILabel UIStars;
	public UILabel UILevel;

	// Use this for initialization
	void Start () {

		if(ES2.Exists("Bani")){
			bani = ES2.Load<long>("Bani");
		}else{
			bani = Settings.cripteazaL(0);
			ES2.Save(bani,"Bani");
		}

		if(ES2.Exists("Stars")){
			stars = ES2.Load<int>("Stars");
		}else{
			stars = Settings.cripteaza(0);
			ES2.Save(stars,"Stars");
		}

		if(ES2.Exists("LevelStart")){
			levelStart = ES2.Load<int>("LevelStart");
		}else{
			levelStart = Settings.cripteaza(0);
			ES2.Save(levelStart,"LevelStart");
		}
		
		if(ES2.Exists("Level")){
			level = ES2.Load<int>("Level");
		}else{
			// Defaults are level 1, a range from 0 to 100 and current progress 0, each encoded
			// first, so the ring starts empty.
			level = Settings.cripteaza(1);
			ES2.Save(level,"Level");
		}

		if(ES2.Exists("LevelCurrent")){
			levelCurrent = ES2.Load<int>("LevelCurrent");
		}else{
			levelCurrent = Settings.cripteaza(0);
			ES2.Save(levelCurrent,"LevelCurrent");
		}
		
		if(ES2.Exists("LevelEnd")){
			levelEnd = ES2.Load<int>("LevelEnd");
		}else{ 
			levelEnd = Settings.cripteaza(100);
			ES2.Save(levelEnd,"LevelEnd");
		}

		UIBani.text = Settings.decripteazaL(bani).ToString("N0");
		UIStars.text = Settings.decripteaza(stars).ToString();
		UILevel.text = Settings.decripteaza(level).ToString();
		// After decoding, the fraction f = (current-start)/(end-start) sets the start angle to
		// 360-360f and the colour to (2-1.7f, 2f, 0). With start 0, end 100 and current 25: f =
		// 0.25, angle 270, colour (1.575, 0.5, 0). The division is in float, so equal start and
		// end give NaN or infinity.
		LevelCircle.startAngle = 360-360f * ((float)(Settings.decripteaza(levelCurrent)-Settings.decripteaza(levelStart))/(Settings.decripteaza(levelEnd)-Settings.decripteaza(levelStart)));
		LevelCircleMat.color = new Color(2-1f*((float)(Settings.decripteaza(levelCurrent)-Settings.decripteaza(levelStart))/(Settings.decripteaza(levelEnd)-Settings.decripteaza(levelStart))*1.7f),0+2f*((float)(Settings.decripteaza(levelCurrent)-Settings.decripteaza(levelStart))/(Settings.decripteaza(levelEnd)-Settings.decripteaza(levelStart))),0);
		
	}

	/// <summary>
	/// Repeats the display part of Start; call it after changing any of the static values.
	/// </summary>
	public void updateStatusBar(){
		UIBani.text = Settings.decripteazaL(bani).ToString("N0");
		UIStars.text = Settings.decripteaza(stars).ToString();
		UILevel.text = Settings.decripteaza(level).ToString();
		LevelCircle.startAngle = 360-360f * ((float)(Settings.decripteaza(levelCurrent)-Settings.decripteaza(levelStart))/(Settings.decripteaza(levelEnd)-Settings.decripteaza(levelStart)));
		LevelCircleMat.color = new Color(2-1f*((float)(Settings.decripteaza(levelCurrent)-Settings.decripteaza(levelStart))/(Settings.decripteaza(levelEnd)-Settings.decripteaza(levelStart))*1.7f),0+2f*((float)(Settings.decripteaza(levelCurrent)-Settings.decripteaza(levelStart))/(Settings.decripteaza(levelEnd)-Settings.decripteaza(levelStart))),0);
	}
}
