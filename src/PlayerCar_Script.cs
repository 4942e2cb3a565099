using UnityEngine;

[System.Serializable]
public class PlayerCar_Script : MonoBehaviour {
	/// <summary>
	/// Set by the pause menu while paused; the pause button is hidden while it is true.
	/// </summary>
	public static bool disableControls;
}
