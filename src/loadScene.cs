using UnityEngine;

public class loadScene : MonoBehaviour
{
	/// <summary>
	/// The scene that this loading screen leads to; it is loaded when the screen starts.
	/// </summary>
	public string name;	

	void Start ()
	{
		Application.LoadLevelAsync(name);
	}
}
