/*
 * Runs the startup screen: saves default settings that are missing, picks a starting detail level
 * from the graphics device name, and after 7.3 s sends the player to the dealer or the menu based
 * on saved money and car count. The fade steps share one brightness field and chain through Invoke
 * timers, each cancelling its own timer and scheduling the next.
 */
using UnityEngine;

public class loadingController : MonoBehaviour {
	
	public GUITexture t1;
	public GUITexture t2;
	
	public GameObject loadingCamera;
	public GameObject loadingScene1;
	public GameObject loadingScene2;
	public GameObject loadingScene3;
	float brightness = 0;

    public dontdistroy dontdistVar;

    public TweenAlpha checkingLicense;
    public TweenAlpha licenseNotFound;
    

        public void Start ()
	{
		//loading screen
		InvokeRepeating("StartScene",7.3f , 0);

		//Evalueaza performanta device-ului
		if(!ES2.Exists("MenuMusic"))
		{
			ES2.Save(0.75f , "MenuMusic");
		}
		if(!ES2.Exists("GameMusic"))
		{
			ES2.Save(0.30f , "GameMusic");
		}
		if(!ES2.Exists("DigitalUnits"))
		{
			ES2.Save("Metric","DigitalUnits");
		}
        if (!ES2.Exists("throttleStr"))
        {
            ES2.Save(1.9f, "throttleStr");
        }
        // Device names containing these model numbers, or 320 or 330 below, default to High at
        // quality level 2; all others default to Low at level 0. These defaults apply only when
        // LevelDetails is unsaved, so a stored choice is kept, and BloomEffect starts off in every
        // branch.
        if (SystemInfo.graphicsDeviceName.Contains("225") || SystemInfo.graphicsDeviceName.Contains("305") || SystemInfo.graphicsDeviceName.Contains("MP4") || SystemInfo.graphicsDeviceName.Contains("MP 4"))
        {
            if(!ES2.Exists("LevelDetails"))
            {
                ES2.Save("High" , "LevelDetails");
                QualitySettings.SetQualityLevel(2, true);
            }
            if(!ES2.Exists("BloomEffect"))
            {
                ES2.Save(false , "BloomEffect");
            }
        }
        else if (SystemInfo.graphicsDeviceName.Contains("320") || SystemInfo.graphicsDeviceName.Contains("330"))
        {
            if (!ES2.Exists("LevelDetails"))
            {
                ES2.Save("High", "LevelDetails");
                QualitySettings.SetQualityLevel(2, true);
            }
            if (!ES2.Exists("BloomEffect"))
            {
                ES2.Save(false, "BloomEffect");
            }
        }
        else
        {
            if(!ES2.Exists("LevelDetails"))
            {
                ES2.Save("Low" , "LevelDetails");
                QualitySettings.SetQualityLevel(0, true);
            }
            if(!ES2.Exists("BloomEffect"))
            {
                ES2.Save(false , "BloomEffect");
            }
        }
	}
    /// <summary>
    /// Runs once: it cancels itself and shows the not-found panel 5 s later via pleaseRedownload.
    /// </summary>
    void CheckingLicense()
    {
        checkingLicense.PlayForward();
        InvokeRepeating("pleaseRedownload", 5, 0);
        CancelInvoke("CheckingLicense");
    }
    void pleaseRedownload()
    {
        checkingLicense.PlayReverse();
        licenseNotFound.PlayForward();
        CancelInvoke("pleaseRedownload");
    }
	void FadeIn1()
	{
		// Steps of 2 take brightness from 0 to 128, so the texture reaches half brightness and
		// alpha (128/255) after 64 calls. The exact == 128 and == 0 checks depend on brightness
		// staying on even whole numbers.
		brightness+=2;
		t1.color = new Color(brightness/255 , brightness/255 , brightness/255 , brightness/255 );
		if(brightness == 128 )
		{
			CancelInvoke("FadeIn1");
			// After a 2 s hold, FadeOut1 counts the shared brightness back from 128 to 0 in 64
			// steps of 0.02 s.
			InvokeRepeating("FadeOut1" , 2 ,0.02f);
		}
	}

	void FadeOut1()
	{
		brightness-=2;
		t1.color = new Color(brightness/255 , brightness/255 , brightness/255 , brightness/255 );
		if(brightness == 0 )
		{
			CancelInvoke("FadeOut1");
			InvokeRepeating("FadeIn2" , 0.5f ,0.02f);
		}
	}

	void FadeIn2()
	{
		brightness+=2;
		t2.color = new Color(brightness/255 , brightness/255 , brightness/255 , brightness/255 );
		if(brightness == 128 )
		{
			CancelInvoke("FadeIn2");
			InvokeRepeating("StartScene" , 1 ,0.02f);
		}
	}
	void StartScene()
	{
        // No saved money, or exactly zero, opens the dealer scene with dontdistVar disabled.
        if (!ES2.Exists("Bani") || ES2.Load<long>("Bani") == 0)
        {
            dontdistVar.enabled = false;
            staticVars.inCarDealer = true;
            loadingScene1.SetActive(true);
        }
        else
        {
            // Money is saved and nonzero here; zero cars with positive money forces the dealer,
            // while any other case, negative money included, loads the menu behind loadingScene2.
            if (ES2.Exists("NoOfCars") && ES2.Load<int>("NoOfCars") == 0 && ES2.Load<long>("Bani") > 0)
            {
                staticVars.inCarDealer = true;
                staticVars.forceDealer = true;
                loadingScene2.SetActive(true);
            }
            else
            {
                Application.LoadLevelAsync("Meniu");
                loadingScene2.SetActive(true);
            }
        }
        // Cancelling by name drops any pending StartScene call, whichever timer scheduled it.
        CancelInvoke("StartScene");
		
	}
}
