/*
 * Declares a ScriptableObject whose static StoreMesh method has no statements.
 */
using UnityEngine;

public class SaveRiverMesh : ScriptableObject {

	public static void StoreMesh()
	{
	}
}
