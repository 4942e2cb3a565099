using UnityEngine;

[System.Serializable]
public class StartUpSoundController_Script : MonoBehaviour {
	/// <summary>
	/// Static so the pause menu can read its volume; set when this object starts.
	/// </summary>
	public static AudioSource buttonSound;

	public AudioSource buttonSoundSource;
	public AudioSource bgMusicSource;
	public AudioClip menuBGMusic;

	// Every scene finds this object with FindObjectOfType, so it is kept over scene loads.
	public void Start () {
		buttonSound = buttonSoundSource;
		DontDestroyOnLoad (gameObject);
	}

	public void playButtonSound () {
		buttonSound.Play ();
	}

	public void setMenuBGMusic () {
		bgMusicSource.clip = menuBGMusic;
		bgMusicSource.Play ();
	}
}
