using UnityEngine;

[System.Serializable]
public class LockLevel : MonoBehaviour
{
	//Variable Declarations

	/// <summary>
	/// The number of worlds, and of levels in each; scenes are named "Level1.1" and so on.
	/// </summary>
	public static int worlds = 1;
	public static int levels = 10;
}
