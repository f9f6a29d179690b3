/*
 * Handles the Escape key across the menu screens. The static string where names the screen now
 * shown. Each Escape press reverses or replays the tweens for that screen, opens or closes panels
 * through openGameObject and sets where to the parent screen. Other scripts call the esc methods
 * when they open a screen, so the next Escape knows where it is; some of these methods are static
 * and need no reference. On the front screen Escape quits the application.
 */
using UnityEngine;

public class backButton : MonoBehaviour {

    /// <summary>
    /// Handlers use fixed indices into these arrays, so reordering them in the inspector changes
    /// which tween each branch plays.
    /// </summary>
    public TweenAlpha[] twAlp;
    public TweenScale[] twScl;
    public TweenPosition[] twPos;
	public CarsArray car;
	public makevisible mkVisibleF;
	public makevisible mkVisibleE;
	public makevisible mkVisibleD;
	public makevisible mkVisibleC;
	public makevisible mkVisibleB;
	public makevisible mkVisibleA;
	public GameObject timeHnd;
	public openGameObject openGO;
	public bodyStyles bodys;
	
    // 0 - TW_GarageCarInfo
    // 1 - TW_BlackBGrnd
    // 2 - TW_Upgrade
    // 3 - TW_Repaint
    // 4 - TW_Restyle
	// 5 - TW_AlertMoney1
	// 6 - TW_AlertStars1
	// 7 - TW_AlertStars2
	// 8 - openGameObject
	// 9 - TW_BuyAlert
	// 10 - TW_BuyCarInfo
	// 11 - TW_WhiteBGrnd
	// 12 - TW_AlertMoney2
	// 13 - TW_AlertStars3
	// 14 - TW_MaisnaCumparata1
	// 15 - TW_AlertStars4
	// 16 - TW_UpNDownArrows
	// 17 - TW_CarrerChest
	// 18 - TW_CarrerLevelLock
	// 19 - TW_CarrerChestTierCMat
	// 20 - TW_CarrerChestTierBMat
	// 21 - TW_CarrerChestTierAMat

	public static string where = "Front";
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// Only one branch runs per press, so backing out of a nested screen takes one press per
		// level, for example AlertMoney1 to Upgrade to Garage to Front. An unknown where value
		// does nothing.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if (where == "Front"){ Application.Quit(); }
			else if (where == "Garage"){
				twAlp[0].PlayReverse();
                twAlp[1].PlayReverse();
                twScl[0].PlayReverse();
                twScl[2].PlayReverse();
                twScl[3].PlayReverse();
                twPos[0].PlayReverse();
				timeHnd.SetActive(false);
				openGO.closeGarage();
				openGO.openFront();
                car.Start();
			    where = "Front";
			}
			else if (where == "Upgrade"){
				// Going back from Upgrade, Repaint or Restyle replays the garage tweens forward
				// and reverses the sub-screen's tween. Restyle also puts the installed body back
				// on the car.
				twAlp[0].PlayForward();
                twScl[0].PlayForward();
                twScl[2].PlayForward();
				twAlp[2].PlayReverse();
				car.carTechincLabels();
			    where = "Garage";
			}
			else if (where == "Repaint"){
				twAlp[0].PlayForward();
                twAlp[1].PlayForward();
                twScl[0].PlayForward();
                twScl[2].PlayForward();
				twAlp[3].PlayReverse();
			    where = "Garage";
			}
			else if (where == "Restyle"){
				twAlp[0].PlayForward();
                twAlp[1].PlayForward();
                twScl[0].PlayForward();
                twScl[2].PlayForward();
				twAlp[4].PlayReverse();
				bodys.setDefaultStyle();
			    where = "Garage";
			}
			else if (where == "AlertMoney1"){
				twAlp[5].PlayReverse();
			    where = "Upgrade";
			}
			else if (where == "AlertStars1"){
				twAlp[6].PlayReverse();
			    where = "Upgrade";
			}
			else if (where == "AlertStars2"){
				twAlp[7].PlayReverse();
			    where = "Restyle";
			}
			else if (where == "CarDealer"){
				openGO.closeDealer();
				openGO.openFront();
				twPos[0].PlayReverse();
                twAlp[9].PlayReverse();
                twAlp[10].PlayReverse();
                twAlp[11].PlayReverse();
				twAlp[16].PlayReverse();
				// Leaving the dealer clears staticVars.inCarDealer before car.Start runs.
				staticVars.inCarDealer = false;
				
				car.Start();
			    where = "Front";
			}
			else if (where == "AlertMoney2"){
				twAlp[12].PlayReverse();
			    where = "CarDealer";
			}
			else if (where == "AlertStars3"){
				twAlp[13].PlayReverse();
			    where = "CarDealer";
			}
			else if (where == "MaisnaCumparata1"){
				twAlp[14].PlayReverse();
				openGO.closeDealer();
				openGO.openFront();
			    where = "CarDealer";
			}
			else if (where == "MaisnaCumparata2"){
			    where = "CarDealer";
			}
			else if (where == "Carrer"){
				// Leaving the career screen resets all three numberTierClicks counters to zero
				// before closing it.
				numberTierClicks.c = 0;
				numberTierClicks.b = 0;
				numberTierClicks.a = 0;
				twPos[1].PlayReverse();
				twPos[0].PlayReverse();
				where = "Front";
				openGO.closeCarrer();
				openGO.openFront();
			}
			else if (where == "TierA"){
				// Each tier screen hides its own makevisible group (TierA uses F, TierB E, TierC
				// D) and replays twPos[1] forward.
				mkVisibleF.makeInvisible();
				twPos[1].PlayForward();
			    where = "Carrer";
			}
			else if (where == "TierB"){
				mkVisibleE.makeInvisible();
				twPos[1].PlayForward();
			    where = "Carrer";
			}
			else if (where == "TierC"){
				mkVisibleD.makeInvisible();
				twPos[1].PlayForward();
			    where = "Carrer";
			}
			else if (where == "starslessTimeHandler"){
				twAlp[15].PlayReverse();
			    where = "Garage";
			}
		}
	}
	/// <summary>
	/// These setters only change where; they play no tweens.
	/// </summary>
	public void escGarage(){
		where = "Garage";
	}
	public void escUpgrade(){
		where = "Upgrade";
	}
	public void escRepaint(){
		where = "Repaint";
	}
	public void escRestyle(){
		where = "Restyle";
	}
	public static void escAlertMoney1(){
		where = "AlertMoney1";
	}
	public static void escAlertStars1(){
		where = "AlertStars1";
	}
	public static void escAlertStars2(){
		where = "AlertStars2";
	}
	public void escCarDealer(){
		where = "CarDealer";
	}
	/// <summary>
	/// Unlike escCarDealer, this clears inCarDealer, calls car.Start and sets where to Front,
	/// without touching tweens or panels.
	/// </summary>
	public void escCarDealer2(){
		staticVars.inCarDealer = false;
		car.Start();
		where = "Front";
	}
	public static void escAlertMoney2(){
		where = "AlertMoney2";
	}
	public static void escAlertStars3(){
		where = "AlertStars3";
	}
	public static void escMaisnaCumparata1(){
		where = "MaisnaCumparata1";
	}	
	public void escMaisnaCumparata2(){
		where = "MaisnaCumparata2";
	}	
	public void escCarrer(){
		where = "Carrer";
	}	
	public void escFront(){
		where = "Front";
	}	
}
