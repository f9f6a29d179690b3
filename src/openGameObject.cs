/*
 * Opens UI panels at once by activating them, and closes them after a 0.3 s delay: each close call
 * schedules a private method that deactivates the panel and cancels its own repeating invoke, so
 * it runs once.
 */
using UnityEngine;

public class openGameObject : MonoBehaviour 
{
	public GameObject carDealer;
	public GameObject carGarage;
	public GameObject Carrer;
	public GameObject Options;
	public GameObject Front;
    public GameObject Fill;
    public GameObject Stars;

	public void openDealer()
	{
		carDealer.SetActive(true);
	}
	public void openGarage()
	{
		carGarage.SetActive(true);
	}
	public void openCarrer()
	{
		Carrer.SetActive(true);
	}
	public void openOptions()
	{
		Options.SetActive(true);
	}
    public void openFront()
    {
        Front.SetActive(true);
    }
    public void openFill()
    {
        Fill.SetActive(true);
    }
    public void openStars()
    {
        Stars.SetActive(true);
    }
    public void closeDealer()
	{
		// The 1 s repeat is never reached because closeDealer1 cancels itself on its first run. An
		// open call made within the 0.3 s delay is undone when the scheduled close fires; repeated
		// close calls queue several invokes, and the first to run cancels the rest by name.
		InvokeRepeating("closeDealer1" ,0.3f ,1f);
	}
	public void closeGarage()
	{
        InvokeRepeating("closeGarage1", 0.3f, 1f);
	}
	public void closeCarrer()
	{
        InvokeRepeating("closeCarrer1", 0.3f, 1f);
	}
	public void closeOptions()
	{
        InvokeRepeating("closeOptions1", 0.3f, 1f);
	}
	public void closeFront()
	{
        InvokeRepeating("closeFront1", 0.3f, 1f);
	}
    public void closeFill()
    {
        InvokeRepeating("closeFill1", 0.3f, 1f);
    }

    public void closeStars()
    {
        InvokeRepeating("closeStars1", 0.3f, 1f);
    }
	
	void closeDealer1()
	{
		carDealer.SetActive(false);
		// Only this close's own repeat is cancelled, so closes of other panels started in the same
		// 0.3 s window still run.
		CancelInvoke("closeDealer1");
	}
	void closeGarage1()
	{
		carGarage.SetActive(false);
		CancelInvoke("closeGarage1");
	}
	void closeCarrer1()
	{
		Carrer.SetActive(false);
		CancelInvoke("closeCarrer1");
	}
	void closeOptions1()
	{
		Options.SetActive(false);
		CancelInvoke("closeOptions1");
	}
	void closeFront1()
	{
		Front.SetActive(false);
		CancelInvoke("closeFront1");
	}
    void closeFill1()
    {
        Fill.SetActive(false);
        CancelInvoke("closeFill1");
    }
    void closeStars1()
    {
        Stars.SetActive(false);
        CancelInvoke("closeStars1");
    }
}
