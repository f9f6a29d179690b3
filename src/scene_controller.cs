/*
 * Sets up a race scene and settles its result. Start resets the time scale, applies the saved
 * detail level, picks the xp and money reward and, outside the first race, loads the current car's
 * saved tuning onto its spawned clone. finishRace scales the reward by place, records tier
 * progress and stars, adds the xp to the saved level and money, then starts addXP, which animates
 * the xp bar and level label until the counter runs out and nextScene returns to the menu.
 */
using UnityEngine;

public class scene_controller : MonoBehaviour
{
	public static bool ploaie;
	public static bool fulgere;
	public static int xp;
	public static int money;
	public UILabel UIposition;
	public UILabel UItextPos;
	public UILabel UIlevel;
	public UILabel UIxp;
	public UILabel UImoney;
	public TweenAlpha endRacePanel;
	public TweenScale nextLevelScale;
	public UISprite UIfilled;
	public bool firstRace;
	public AudioSource beepSound;
	public AudioSource nextLevel;
	int width;
	private int xpLast;
	private int xpStart;
	private int xpEnd;
	private int level;
	private bool nextLevelBool;
	public GameObject currentLevelLoadGO;
	// Use this for initialization
	void Start()
	{
		
		// Time scale is global and survives scene loads, so it is reset here in case an earlier
		// pause left it at 0.
		Time.timeScale = 1;
		
		FindObjectOfType<CarControllerA>().enabled = true;
		
		Destroy(GameObject.Find("MusicX"));
		
		currentLevelLoadGO = GameObject.Find("LevelLoad");

		//change quality from settings
		string lvlDetails = ES2.Load<string>("LevelDetails");
		// Matches the saved name against the first five quality names in order; with no match the
		// quality level is left unchanged.
		if(QualitySettings.names[0] == lvlDetails)
	    {
		    QualitySettings.SetQualityLevel(0, true);
	    }
	    else if (QualitySettings.names[1] == lvlDetails)
	    {
		    QualitySettings.SetQualityLevel(1, true);
	    }
	    else if (QualitySettings.names[2] == lvlDetails)
	    {
		    QualitySettings.SetQualityLevel(2, true);
	    }
	    else if (QualitySettings.names[3] == lvlDetails)
	    {
		    QualitySettings.SetQualityLevel(3, true);
	    }
	    else if (QualitySettings.names[4] == lvlDetails)
	    {
		    QualitySettings.SetQualityLevel(4, true);
	    }
		
		if(firstRace)
		{
			// The first race uses fixed rewards; later races take theirs from startRace.
			xp=150;
			money=10000;
		}
		else
		{
			xp=startRace._xp;
			money=startRace._money;
			
			int carNo=ES2.Load<int> ("CurrentCar");
			// The car is found by its saved prefab name plus "(Clone)", the name Unity gives
			// instantiated copies, and each setting is read from a key suffixed with the current
			// car index, e.g. CarPower_3 for car 3.
			GameObject playerCar=GameObject.Find(ES2.Load<string> ("CarNameOfPrefab_" + carNo)+"(Clone)");
			IRDSCarControllInput cci=playerCar.GetComponent<IRDSCarControllInput>();
			IRDSDrivetrain dt=playerCar.GetComponent<IRDSDrivetrain>();
			dt.SetMaxPower(ES2.Load<int> ("CarPower_"+carNo));
			dt.SetPowerRPM(ES2.Load<int> ("CarPowerRPM_"+carNo));
			dt.SetMaxTorque(ES2.Load<int> ("CarTorque_"+carNo));
			dt.SetTorqueRPM(ES2.Load<int> ("CarTorqueRPM_"+carNo));
			dt.SetTurboPSI(ES2.Load<float> ("CarTurbo_"+carNo));
			dt.SetTurboRPM(ES2.Load<int> ("CarTurboRPM_"+carNo));
			dt.SetFinalDriveRatio(ES2.Load<float> ("CarFinalDriveRatio_"+carNo));
			cci.Y=ES2.Load<float> ("CarSpeedShift_"+carNo);
			// Wheel 0 takes the rear brake and the hand brake, and wheel 1 takes the front brake.
			cci.GetIRDSWheels()[0].SetBrakeFrictionTorque(ES2.Load<int> ("CarRearBrake_"+carNo));
			cci.GetIRDSWheels()[1].SetBrakeFrictionTorque(ES2.Load<int> ("CarFrontBrake_"+carNo));
			cci.GetIRDSWheels()[0].SetHandBrakeFrictionTorque(ES2.Load<int> ("CarHandBrake_"+carNo));
			playerCar.GetComponent<Rigidbody>().mass=ES2.Load<int> ("CarWeight_"+carNo);
			
			carBodyStyle bodyStyle = FindObjectOfType<carBodyStyle>();
			if(bodyStyle)
			{
				// Body 0 is switched off before the saved body index is switched on, so body 0
				// still ends up visible when it is the saved one.
				bodyStyle.bodys[0].SetActive(false);
				bodyStyle.bodys[ES2.Load<int> ("carBodyStyle_"+carNo)].SetActive(true);
			}
		}
		//SET BACK TO 0
		staticVars.xpCollected=0;
		
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	public void finishRace(int racePos)
	{
	    Destroy(GameObject.FindGameObjectWithTag("MUSIC"));
	    Destroy(currentLevelLoadGO);
	    
		endRacePanel.PlayForward();
		UIposition.text = racePos.ToString() ;
		// Place scales the reward: full for 1st, 75% for 2nd, 60% for 3rd and 35% below that; e.g.
		// 150 xp in 3rd gives 90. A position of 0 or less leaves the reward and the suffix label
		// unchanged.
		if(racePos == 1)
		{
			UItextPos.text = "st place";
		}
		else if(racePos == 2)
		{
			UItextPos.text = "nd place";
			xp = (int)(xp*0.75);
			money = (int)(money*0.75);
		}
		else if(racePos == 3)
		{
			UItextPos.text = "rd place";
			xp = (int)(xp*0.6);
			money = (int)(money*0.6);
		}
		else if(racePos > 3)
		{
			UItextPos.text = "th place";
			xp = (int)(xp*0.35f);
			money = (int)(money*0.35);
		}
		
			staticVars.inRace =false;
			staticVars.inEffectiveRace = false;
			//Append the points from the race with the bonus points
			xp+=staticVars.xpCollected;
			
			//Reduce the money if the race is not the first one, to add some strategy
			if(staticVars.currentTier=="A" && tier.tierAstars[staticVars.currentTierRace]>0 && tier.tierAstars[staticVars.currentTierRace]<4)
			{
				// Applies when this tier race already holds a result of 1 to 3, and halves the
				// bonus xp too, since it was added above; e.g. 90 + 20 xp becomes 55.
				money/=2;
				xp/=2;
			}
			else if(staticVars.currentTier=="B" && tier.tierBstars[staticVars.currentTierRace]>0 && tier.tierBstars[staticVars.currentTierRace]<4)
			{
				money/=2;
				xp/=2;
			}
			else if(staticVars.currentTier=="C" && tier.tierCstars[staticVars.currentTierRace]>0 && tier.tierCstars[staticVars.currentTierRace]<4)
			{
				money/=2;
				xp/=2;
			}
			
			// A podium finish unlocks the next race of the current tier, turning its -1 into 0 if
			// that race exists, and saves that index as the tier's last race. It stores the place
			// as this race's stars only while they are still 0, so the first podium result is
			// kept.
			if(racePos<=3)
			{
				if(staticVars.currentTier=="A" && tier.tierAstars.Length>staticVars.currentTierRace+1)
				{
					if(tier.tierAstars[staticVars.currentTierRace+1]==-1)
					{
					tier.tierAstars[staticVars.currentTierRace+1]=0;
					}
					ES2.Save(staticVars.currentTierRace+1,"lastTierA");
				}
				if(staticVars.currentTier=="B" && tier.tierBstars.Length>staticVars.currentTierRace+1)
				{
					if(tier.tierBstars[staticVars.currentTierRace+1]==-1)
					{
					tier.tierBstars[staticVars.currentTierRace+1]=0;
					}
					ES2.Save(staticVars.currentTierRace+1,"lastTierB");
				}
				if(staticVars.currentTier=="C" && tier.tierCstars.Length>staticVars.currentTierRace+1)
				{
					if(tier.tierCstars[staticVars.currentTierRace+1]==-1)
					{
					tier.tierCstars[staticVars.currentTierRace+1]=0;
					}
					ES2.Save(staticVars.currentTierRace+1,"lastTierC");
				}
				if(staticVars.currentTier=="A")
				{
					if(tier.tierAstars[staticVars.currentTierRace]==0 && racePos <=3)
					{
						tier.tierAstars[staticVars.currentTierRace]=racePos;
					}
					ES2.Save(tier.tierAstars,"tierAstars");
				}
				if(staticVars.currentTier=="B")
				{
					if(tier.tierBstars[staticVars.currentTierRace]==0 && racePos <=3)
					{
						tier.tierBstars[staticVars.currentTierRace]=racePos;
					}
					ES2.Save(tier.tierBstars,"tierBstars");
				}
				if(staticVars.currentTier=="C")
				{
					if(tier.tierCstars[staticVars.currentTierRace]==0 && racePos <=3)
					{
						tier.tierCstars[staticVars.currentTierRace]=racePos;
					}
					ES2.Save(tier.tierCstars,"tierCstars");
				}
				
			}
			
			// Compares the raw UserProfile.levelEnd, not its decripteaza value, with zero, and
			// then starts the profile at level 1 with a 0–100 range and 18500 bani.
			if(UserProfile.levelEnd==0)
			{
				UserProfile.levelStart= Settings.cripteaza(0);
				UserProfile.levelEnd =Settings.cripteaza(100);
				UserProfile.level =Settings.cripteaza(1);
				UserProfile.levelCurrent =Settings.cripteaza(0);
				UserProfile.bani =Settings.cripteazaL(18500);
			}
			
			// The bar shows the fraction of the level filled before this race, as addXP does.
			UIfilled.width = (int)(800*((float)(Settings.decripteaza(UserProfile.levelCurrent)-Settings.decripteaza(UserProfile.levelStart))/(Settings.decripteaza(UserProfile.levelEnd)-Settings.decripteaza(UserProfile.levelStart))));
			// Pre-race values are copied before the reward is applied, so addXP can replay the
			// gain from where the bar stood.
			xpLast = Settings.decripteaza(UserProfile.levelCurrent);
			xpEnd = Settings.decripteaza(UserProfile.levelEnd);
			xpStart = Settings.decripteaza(UserProfile.levelStart);
			level = Settings.decripteaza(UserProfile.level);
			UserProfile.bani = Settings.cripteazaL(Settings.decripteazaL(UserProfile.bani)+money);
			UserProfile.levelCurrent = Settings.cripteaza(Settings.decripteaza(UserProfile.levelCurrent)+xp);
			// Each threshold reached carries the overflow forward, raises the next threshold by 25%
			// and grants a level and a star. For example, 130 xp against 100 leaves 30 toward 125.
			while(Settings.decripteaza(UserProfile.levelCurrent) >= Settings.decripteaza(UserProfile.levelEnd))
			{
				staticVars.levelsPassed++;
			UserProfile.levelStart= Settings.cripteaza(0);
			UserProfile.levelCurrent = Settings.cripteaza(Settings.decripteaza(UserProfile.levelCurrent)-Settings.decripteaza(UserProfile.levelEnd));
			UserProfile.levelEnd = Settings.cripteaza((int)(Settings.decripteaza(UserProfile.levelEnd)*1.25));
			UserProfile.level = Settings.cripteaza(Settings.decripteaza(UserProfile.level)+1);
			UserProfile.stars = Settings.cripteaza(Settings.decripteaza(UserProfile.stars)+1);
			}

			ES2.Save(UserProfile.levelStart, "LevelStart");
			ES2.Save(UserProfile.levelEnd, "LevelEnd");
			ES2.Save(UserProfile.level, "Level");
			ES2.Save(UserProfile.levelCurrent, "LevelCurrent");
			ES2.Save(UserProfile.bani, "Bani");
			ES2.Save(UserProfile.stars, "Stars");
			
			// The label starts at the level before this race; addXP counts up from there.
			UIlevel.text = "Level " + level;
			UIxp.text =  "+"+xp+"xp";
			UImoney.text = "$"+money; 	

			// addXP ticks every 0.01 s after a 1 s pause and moves one xp per tick.
			InvokeRepeating("addXP" ,1 , 0.01f);
	}
	
	public void nextScene()
	{
		// nextScene is scheduled with a 1 s repeat, so it cancels itself to load the menu only
		// once.
		CancelInvoke("nextScene");
		if(firstRace)
		{
			staticVars.forceDealer=true;
		}
		else
		{
			staticVars.forceDealer=false;
		}
		Application.LoadLevelAsync("Meniu");
	}
	void addXP()
	{
		if(!beepSound.enabled)
		{
		beepSound.enabled = true;
		}
		// Moves one point per tick from the xp counter to the bar; an xp of 0 or below on entry
		// still ends the count on this first tick.
		xp--;
		xpLast++;
		// When the counter runs out the scene advances: after 3 s if a level was gained, otherwise
		// after 0.5 s.
		if(xp <= 0)
		{
			nextLevelScale.enabled = false;
			CancelInvoke("addXP");
			if(nextLevelBool)
			{
			InvokeRepeating("nextScene" ,3 ,1f);
			}
			else
			{
				InvokeRepeating("nextScene" ,0.5f ,1f);
			}
			beepSound.enabled = false;
		}
		
		UIxp.text =  "+"+xp+"xp";
		// 800 is the bar's full width; an xpLast of 50 against an xpEnd of 100 gives 400.
		UIfilled.width =(int)( 800*((float) xpLast/xpEnd));
		
		// Mirrors the finishRace loop: the bar restarts at 0, the target grows by 25% (100 to 125)
		// and the label advances a level. This runs after the stop check, so a level reached on
		// the last tick still updates the label but does not lengthen the 0.5 s wait.
		if(xpLast == xpEnd)
		{
			xpLast = 0;
			xpStart = 0;
			nextLevel.Play();
			nextLevelBool = true;
			nextLevelScale.enabled = true;
			xpEnd = (int)(xpEnd*1.25);
			UIlevel.text = "Level " + (level += 1);
		}
		

		
	}
}
