/*
 * Runs the in-game pause menu. The pause button stops time, zeroes SoundController_Script's
 * EVolume and LVolume, and disables car controls. The overlay's resume, restart and main-menu
 * buttons undo these, then continue the game, reload the level through the loading scene, or go to
 * the main menu. The static paused flag is reset in Start because it outlives scene loads.
 */
using UnityEngine;

[System.Serializable]
public class PauseController_Script : MonoBehaviour {
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;

	public static bool paused;
	/// <summary>
	/// Set by a button and handled later in the same OnGUI pass, then cleared.
	/// </summary>
	public bool resumed;
	public bool restarted;
	public bool called_mainMenu;
	public StartUpSoundController_Script startUpSoundController;

	public GUIStyle pauseButtonStyle;
	public GUIStyle bgLayerStyle;
	public GUIStyle resumeButtonSyle;
	public GUIStyle replayGamesButtonSyle;
	public GUIStyle mainMenuButtonSyle;
	public Texture pauseTexture;
	
	public void Start () 
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		paused = false;

	}
	
	public void Update () 
	{
		
	}
	
	public void OnGUI () 
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		
		var svMat = GUI.matrix;//save current matrix
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, scale);
		GUI.skin.button.fontSize =20;
		
		if(paused) {  
			// Reapplied on every GUI pass while paused; each exit path sets it back to 1.
			Time.timeScale = 0;
		
			GUI.Box(new Rect(0,0,originalWidth,originalHeight), string.Empty, bgLayerStyle);
			GUI.DrawTexture(new Rect(650,90,272,30),pauseTexture);

			if(GUI.Button(new Rect(500, 130, 458, 82), string.Empty, resumeButtonSyle)) resumed = true;
			if(GUI.Button(new Rect(500, 195, 458, 82), string.Empty, replayGamesButtonSyle)) restarted = true;
			if(GUI.Button(new Rect(500, 270, 458, 82), string.Empty, mainMenuButtonSyle)) called_mainMenu = true;

			if(resumed) {
				startUpSoundController.SendMessage ("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				resumed = false;
				paused = false;
				
				// EVolume is restored to the click sound's volume, not to a value saved at pause
				// time, and LVolume stays 0.
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
			
			if(restarted) {
				startUpSoundController.SendMessage ("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				// The loading scene reads the stored "LevelNumer", which still holds the current
				// level, so this replays that level.
				Application.LoadLevel("loadingScene");
				restarted = false;
				paused = false;
				
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
			
			if(called_mainMenu) {
				// Tells the main menu to switch back to its music once it loads.
				MainMenuController_Script.isFromGamePlay = true;
				startUpSoundController.SendMessage ("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				Application.LoadLevel("mainMenuScene");
				called_mainMenu = false;
				paused = false;
				
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
		}
		else
		{
			// Pausing sets disableControls, so this button is hidden while paused and also
			// whenever another script has disabled controls.
			if(!PlayerCar_Script.disableControls){
				if(GUI.Button(new Rect(877, 170 , 149, 99),string.Empty, pauseButtonStyle)){ 
					SoundController_Script.EVolume = 0;
					SoundController_Script.LVolume = 0;
					startUpSoundController.SendMessage ("playButtonSound");
					paused = true;
					PlayerCar_Script.disableControls = true;
				}
			}
		}
	GUI.matrix = svMat; // restore matrix
	}
}
