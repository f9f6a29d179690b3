using UnityEngine;

/// <summary>
/// Per-prefab dealer data read by carDealerCars when a car is shown or bought.
/// </summary>
public class carDetails : MonoBehaviour {

    public int moneyPrice;
    public int starsPrice;
    public int addiotionalBodyKits;
    /// <summary>
    /// Delivery delay in minutes; buyWithMoney sets it to 0 when the player owns no cars.
    /// </summary>
    public int minutesETA;
    public string tier;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
