/*
 * Copies this screen's race settings into levelload, then checks tier, car hold and fuel in turn,
 * and each failure plays its own message tween and returns. On success it spends one fuel unit,
 * saves it and arms the refill timer. It also stores the min AI level, money and XP in statics
 * that are read after the scene change. Finally it activates loadingScene after a 0.35 s delay.
 */
using UnityEngine;
using System;

public class startRace : MonoBehaviour {
		public GameObject loadingScene;
		public int money;
		public int xp;
		public IRDSLevelLoadVariables levelload;
		public int minAILevel;
		public int maxAILevel;
		public IRDSManager.RaceModes raceMode;
		public int raceLaps;
		public bool LastManStandingByTime;
		public int LastManStandingCounter;
		public int CaptureTheFlagWaypointNumber;


		public static float _lightRoatationX;
		public static float _lightRoatationY;
		public static Material _cubemapSky;
		public static Color _lightColor;
		public static float _lightIntensity;
		public static Flare _lensFlareLight;
		public static Color _ambientLight;
		public static bool _rain;
		public static bool _lightning;
		public static int _minAILevel;
		public static Texture2D _amplifiedColorTexture;
		public static float _amplAmount;
		public static bool _fog;
		public static float _fogIntesity;
		public EnergyBar bar;

		public static int _money;
		public static int _xp;

		public TweenAlpha alphaSprite1;
		public TweenAlpha alphaSprite2;
		public TweenAlpha alphaSprite3;

		public CarsArray cars;
		public UILabel tierCarErrorLabel;

		public UILabel testt;


		void Start() {
				// Replaces any inspector value with the first active EnergyBar found; startScene
				// reads this bar and decrements it.
				bar = FindObjectOfType<EnergyBar>();
		}

		public void startScene(){
				testt.text = levelload.raceModes.ToString() + " - " + raceMode;
				levelload.raceModes = raceMode;
				testt.text += " - " + levelload.raceModes.ToString();

				levelload.laps = raceLaps;
				levelload.lastManStandingIsByTime = LastManStandingByTime;
				levelload.lastManStandingCounterTime = LastManStandingCounter;
				levelload.flagInitialWaypoint = CaptureTheFlagWaypointNumber;
				levelload.levelOfAICarsMin = minAILevel;
				levelload.levelOfAICarsMax = maxAILevel;

				// The tier and the track's index are taken from this track screen, so the check
				// below compares the car with the tier of the track being started.
				staticVars.currentTier2 = GetComponent<everyTrackCarrer>().tierCar;
				staticVars.currentTierRace = GetComponent<everyTrackCarrer>().id;
				if (!staticVars.currentTier2.Equals (cars.carTier)) {
						tierCarErrorLabel.text = "You must to play with a car with Tier " + staticVars.currentTier2;
						alphaSprite3.PlayForward ();
						return;
				}

				if (cars.carHold > Settings.time ()) {
						alphaSprite1.PlayForward ();
						return;
				}

				// Only an exact zero blocks the start; with 3 units the race starts and 2 are
				// saved.
				if(bar.valueCurrent == 0){
						alphaSprite2.PlayForward();
						return;
				}

				--bar.valueCurrent;
				ES2.Save(bar.valueCurrent, "lastGasFilled");

				// The timer is set only when the stored time has passed: with refillNext 1000 and
				// time 1500 it becomes 3900, while a value still in the future is left alone.
				if(ES2.Load<int>("refillNext") < Settings.time()){
						ES2.Save(Settings.time() + 2400, "refillNext");
				}
				// upgradeOpponents reads _minAILevel from this static in its Start.
				_minAILevel = minAILevel;
				_money = money;
				_xp = xp;
				staticVars.inRace = true;
				// loadSceneX cancels all invokes on its first run, so this acts as a single call
				// after 0.35 s.
				InvokeRepeating("loadSceneX", 0.35f, 1f);
		}

		public void loadSceneX(){
				testt.text += " + " + levelload.raceModes.ToString();
				loadingScene.SetActive(true);
				CancelInvoke();
		}

		/// <summary>
		/// Each of these three setters enables exactly one of entries 3, 4 and 5 (A 3, B 4, C 5),
		/// so preloadedCarsPath needs at least six entries.
		/// </summary>
		public void setLevelLoadAiCarsC(){
				levelload.preloadedCarsPath[3].enabled = false;
				levelload.preloadedCarsPath[4].enabled = false;
				levelload.preloadedCarsPath[5].enabled = true;
		}

		public void setLevelLoadAiCarsB(){
				levelload.preloadedCarsPath[3].enabled = false;
				levelload.preloadedCarsPath[4].enabled = true;
				levelload.preloadedCarsPath[5].enabled = false;
		}

		public void setLevelLoadAiCarsA(){
				levelload.preloadedCarsPath[3].enabled = true;
				levelload.preloadedCarsPath[4].enabled = false;
				levelload.preloadedCarsPath[5].enabled = false;
		}
}
