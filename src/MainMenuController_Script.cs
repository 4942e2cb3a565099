/*
 * Draws the main menu over a full-screen background and routes its buttons to the garage or the
 * sound settings scene. Each press plays the click sound through the scene's
 * StartUpSoundController_Script. Returning from gameplay switches the music back to the menu track
 * once.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuController_Script : MonoBehaviour {
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	public StartUpSoundController_Script startUpSoundController;
	/// <summary>
	/// Set by the pause menu's main-menu button; being static, it survives the scene load and is
	/// read here in Start.
	/// </summary>
	public static bool isFromGamePlay;

	public GUIStyle bgLayerStyle;
	public GUIStyle playButtonSyle;
	public GUIStyle moreGamesButtonSyle;
	public GUIStyle settingsButtonSyle;

	public void Start () {
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		
		if(isFromGamePlay){
			startUpSoundController.SendMessage("setMenuBGMusic");
			// Cleared so the music switch happens only once per return from gameplay.
			isFromGamePlay = false;
		}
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
		GUI.skin.label.fontSize =30;
		// Sized to the full reference space, so after scaling it covers the whole screen.
		GUI.Box(new Rect(0,0,originalWidth,originalHeight), string.Empty, bgLayerStyle);
		if(GUI.Button(new Rect(525, 196,458,64), string.Empty, playButtonSyle)){
			startUpSoundController.SendMessage ("playButtonSound");
			Application.LoadLevel("carGarageScene");
		}
		// This button only plays the click sound and loads no scene.
		if(GUI.Button(new Rect(525, 270,458,66), string.Empty, moreGamesButtonSyle)){
			startUpSoundController.SendMessage ("playButtonSound");
		}
		if(GUI.Button(new Rect(525, 339,458,72), string.Empty, settingsButtonSyle)){
			startUpSoundController.SendMessage ("playButtonSound");
			Application.LoadLevel("settingsSoundMenu");
		
		}
		GUI.matrix = svMat; // restore matrix
	}
}
