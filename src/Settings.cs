/*
 * Loads the player's option values from ES2 storage, saving a default for each missing key, then
 * applies them to the menu music, the Unity quality level and the control setup, and finally
 * copies them into the option widgets. Widget callbacks write pending choices into the static
 * fields. saveOptions applies and stores those choices and copies them into the private fields,
 * and cancelOptions uses the private fields to put the widgets back. The class also offers static
 * helpers that other screens use: an int/long encode-decode pair for stored progress values, a
 * seconds counter, and setters that save the control layout and throttle strength.
 */
using UnityEngine;
using System;

public class Settings : MonoBehaviour
{
/// <summary>
/// Pending option values, written by the change callbacks and read by saveOptions.
/// </summary>
public static float menuMusicVolume;
public static float gameMusicVolume;
public static float allVolume;
public static string digitalUnits;
public static bool bloomEffect;
public static string levelDetails;

public IRDSLevelLoadVariables levelload;

/// <summary>
/// Last applied and saved values: Start fills them from storage, saveOptions refreshes them, and
/// cancelOptions restores the widgets from them.
/// </summary>
private float _menuMusicVolume;
private float _gameMusicVolume;
private string _digitalUnits;
private bool _bloomEffect;
private string _levelDetails;
private string _layoutControl;


public UISlider UIMenuMusic;
public UISlider UIGameMusic;
public UIToggle UIBloom;
public UIPopupList UIDigitalUnits;
public UIPopupList UILevelDetails;
 
public TweenAlpha Dealer2,Dealer3,Dealer4;
public carDealerCars Dealer5;
public TweenPosition Dealer6;
public backButton Dealer7;

public GameObject menuMusic;

/// <summary>
/// Constants of the encoding pair below, where a value n is stored as (n*1052+12)/2.
/// </summary>
private const int Cripteaza = 1052;
private const int Q = 12;
private const int K = 2;

void Start () {
		// Time.timeScale survives scene loads, so this line restores normal speed whatever value
		// it was left at.
		Time.timeScale = 1;
		// Each setting follows one pattern: load it if the key exists, otherwise use the default
		// and save it so later loads find it.
		if(ES2.Exists("MenuMusic")){
			_menuMusicVolume = ES2.Load<float>("MenuMusic");
		}else{
			_menuMusicVolume = 0.75f;
			ES2.Save(0.75f,"MenuMusic");
		}

		if(ES2.Exists("GameMusic")){
			_gameMusicVolume = ES2.Load<float>("GameMusic");
		}else{
			_gameMusicVolume = 0.5f;
			ES2.Save(0.5f,"GameMusic");
		}

		if(ES2.Exists("DigitalUnits")){
			_digitalUnits = ES2.Load<string>("DigitalUnits");
		}else{
			_digitalUnits = "Metric";
			ES2.Save("Metric","DigitalUnits");
		}

		if(ES2.Exists("LevelDetails")){
			_levelDetails = ES2.Load<string>("LevelDetails");
		}else{
			_levelDetails = "Low";
			ES2.Save("Low","LevelDetails");
		}
		
		if(ES2.Exists("BloomEffect")){
			_bloomEffect = ES2.Load<bool>("BloomEffect");
		}else{
			_bloomEffect = false;
			ES2.Save(false,"BloomEffect");
		}

		// A missing layout is first saved as layout4, so the loads below always find a value. An
		// unrecognised string leaves the control fields unchanged. Only mobileControlSelected and
		// autoThrottle are set here; autoBrake is set only by the setControlLayout methods.
		if(!ES2.Exists("layoutControl")){
			setControlLayout4();
		}
		if(ES2.Load<string>("layoutControl") == "layout1"){
			levelload.controlAsigments.mobileControlSelected = 0;
			levelload.autoThrottle = true;
		}else if(ES2.Load<string>("layoutControl") == "layout2"){
			levelload.controlAsigments.mobileControlSelected = 1;
			levelload.autoThrottle = false;
		}else if(ES2.Load<string>("layoutControl") == "layout3"){
			levelload.controlAsigments.mobileControlSelected = 2;
			levelload.autoThrottle = false;
		}else if(ES2.Load<string>("layoutControl") == "layout4"){
			levelload.controlAsigments.mobileControlSelected = 3;
			levelload.autoThrottle = true;
		}
		
		// The quality level changes only when the saved name differs from the active level's name.
		// Indices 0 to 4 are checked in order, and if none matches the level stays as it is.
		// Passing true lets Unity apply expensive changes at once.
		if(QualitySettings.names[QualitySettings.GetQualityLevel()] != _levelDetails){
			if(QualitySettings.names[0] == _levelDetails){
				QualitySettings.SetQualityLevel(0,true);
			}else if(QualitySettings.names[1] == _levelDetails){
				QualitySettings.SetQualityLevel(1,true);
			}else if(QualitySettings.names[2] == _levelDetails){
				QualitySettings.SetQualityLevel(2,true);
			}else if(QualitySettings.names[3] == _levelDetails){
				QualitySettings.SetQualityLevel(3,true);
			}else if(QualitySettings.names[4] == _levelDetails){
				QualitySettings.SetQualityLevel(4,true);
			}
		}
		menuMusic.GetComponent<AudioSource>().volume = _menuMusicVolume;

	    // When the flag is set, the dealer screen opens directly, its tweens play and the back
	    // button state becomes CarDealer. Clearing the flag makes the next Start open the front
	    // screen instead.
	    if(staticVars.forceDealer){
			GetComponent<openGameObject>().openDealer();
			menuMusic.SetActive(true);
			staticVars.forceDealer=false;
			Dealer2.PlayForward();
			Dealer3.PlayForward();
			Dealer4.PlayForward();
			Dealer5.openDealder();
			Dealer6.PlayForward();
			Dealer7.escCarDealer();
		}else{
			GetComponent<openGameObject>().openFront();
		}

		UIMenuMusic.value = _menuMusicVolume;
		UIGameMusic.value = _gameMusicVolume;
		UIDigitalUnits.value = _digitalUnits;
		UIBloom.value = _bloomEffect;
		UILevelDetails.value = _levelDetails;
	}

 
	public void saveOptions(){
		// Menu music goes to the audio source at once, and level details go to the quality
		// settings only when they changed. Game music, units and bloom are only stored here.
		if(_menuMusicVolume != menuMusicVolume){
			menuMusic.GetComponent<AudioSource>().volume = menuMusicVolume;
		}
		if(_levelDetails != levelDetails){
			if(QualitySettings.names[0] == levelDetails){
					QualitySettings.SetQualityLevel(0,true);
				}else if(QualitySettings.names[1] == levelDetails){
					QualitySettings.SetQualityLevel(1,true);
				}else if(QualitySettings.names[2] == levelDetails){
					QualitySettings.SetQualityLevel(2,true);
				}else if(QualitySettings.names[3] == levelDetails){
					QualitySettings.SetQualityLevel(3,true);
				}else if(QualitySettings.names[4] == levelDetails){
					QualitySettings.SetQualityLevel(4,true);
				}

		}
		// The pending values become the saved baseline used by cancelOptions, and all five are
		// then written to storage.
		_menuMusicVolume = menuMusicVolume;
		_gameMusicVolume = gameMusicVolume;
		_digitalUnits = digitalUnits;
		_bloomEffect = bloomEffect;
		_levelDetails = levelDetails;	
		
		ES2.Save(menuMusicVolume,"MenuMusic");
		ES2.Save(gameMusicVolume,"GameMusic");
		ES2.Save(digitalUnits,"DigitalUnits");
		ES2.Save(levelDetails,"LevelDetails");
		ES2.Save(bloomEffect,"BloomEffect");
	
	}
	public void cancelOptions(){

		UIMenuMusic.value = _menuMusicVolume;
		UIGameMusic.value = _gameMusicVolume;
		UIDigitalUnits.value = _digitalUnits;
		UIBloom.value = _bloomEffect;
		UILevelDetails.value = _levelDetails;
	}
	public void changeMenuMusicVolume(){
		// Reads NGUI's current widget, the one whose event is being handled, so this has meaning
		// only as that widget's change callback.
		menuMusicVolume = UIProgressBar.current.value;
	}
	public void changeGameMusicVolume(){
		gameMusicVolume = UIProgressBar.current.value;
	}
	public void changeDigitalUnits(){	       
		digitalUnits = UIPopupList.current.value;
	}
	public void changeBloomEffect(){
		bloomEffect = UIToggle.current.value;
	}
	public void changeLevelDetails(){	       
		levelDetails = UIPopupList.current.value;
	}


	 /// <summary>
	 /// Example: 0 is stored as 6, and 1 as 532 because 1*1052+12 = 1064 and 1064/2 = 532. The
	 /// numerator is always even, so the division by 2 loses nothing.
	 /// </summary>
	 public static long cripteazaL(long nr)
	{
		return (nr * (Cripteaza) + Q) / K;
	}	
		
	/// <summary>
	/// Reverses the encoding: 532 gives (1064-12)/1052 = 1. The double quotient x is compared with
	/// the truncated y, so a value that is not an exact encoding, such as 533 (x about 1.0019),
	/// decodes to 0.
	/// </summary>
	public static long decripteazaL(long nr)
	{
		double x = (nr*2.0 - Q)/(double)Cripteaza;
		long y = ((nr*2) - Q)/Cripteaza;
		if(x > y)
			return 0;
		
		return ((nr*2) - Q) / Cripteaza;
	}

	/// <summary>
	/// Same as cripteazaL but in int arithmetic, where nr*1052+12 fits in an int only for nr up to
	/// 2,041,334.
	/// </summary>
	public static int cripteaza(int nr)
	{
		return (nr * (Cripteaza) + Q) / K;
	}
	
	/// <summary>
	/// Int form of decripteazaL, with the same rule that inexact values decode to 0.
	/// </summary>
	public static int decripteaza(int nr)
	{
		double x = (nr*2.0 - Q)/(double)Cripteaza;
		int y = ((nr*2) - Q)/Cripteaza;
		if(x > y)
			return 0;
		
		return ((nr*2) - Q) / Cripteaza;
	} 
 
	public static int time()
	{
		// Counts seconds from the epoch built below to DateTime.Now, which is local time rather
		// than UTC, and truncates the result to int.
		DateTime d1 = DateTime.Now;
		DateTime d2 = new DateTime(1970,1,1,0,0,0,0);
		TimeSpan span = d1-d2;
		return (int)span.TotalSeconds;
	}

	/// <summary>
	/// Layouts 1 and 2 also reset the saved throttle strength to 2.0, while layouts 3 and 4 leave
	/// it as stored. Each layout saves its name and sets the control index and both auto flags
	/// together.
	/// </summary>
	public void setControlLayout1(){
		setThrottleNormal();
		ES2.Save("layout1","layoutControl");
		levelload.controlAsigments.mobileControlSelected = 0;
		levelload.autoThrottle = true;
		levelload.autoBrake = true;
	}
	public void setControlLayout2(){
		setThrottleNormal();
		ES2.Save("layout2","layoutControl");
		levelload.controlAsigments.mobileControlSelected = 1;
		levelload.autoThrottle = false;
		levelload.autoBrake = false;
	}
	public void setControlLayout3(){
		ES2.Save("layout3","layoutControl");
		levelload.controlAsigments.mobileControlSelected = 2;
		levelload.autoThrottle = false;
		levelload.autoBrake = false;
	}
	public void setControlLayout4(){
		ES2.Save("layout4","layoutControl");
		levelload.controlAsigments.mobileControlSelected = 3;
		levelload.autoThrottle = true;
		levelload.autoBrake = true;
	}
	/// <summary>
	/// These setters only save throttleStr; nothing in this class reads it back.
	/// </summary>
	public void setThrottlePrudent(){
		ES2.Save(1.7f,"throttleStr");
	}
	public void setThrottleNormal(){
		ES2.Save(2.0f,"throttleStr");
	}
	public void setThrottleAggressive(){
		ES2.Save(2.5f,"throttleStr");
	}
}
