using UnityEngine;

public class loadScene : MonoBehaviour
{
	/// <summary>
	/// Holds a scene name only; nothing in this class loads it.
	/// </summary>
	public string name;	
}
