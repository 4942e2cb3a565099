using UnityEngine;

[System.Serializable]
public class SoundController_Script : MonoBehaviour {
	/// <summary>
	/// The two sound volumes; the pause menu mutes both and restores them.
	/// </summary>
	public static float EVolume;
	public static float LVolume;
}
