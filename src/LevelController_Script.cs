/*
 * Shows the level picker. Level 1 always opens, while Levels 2 to 4 open only when their unlock
 * preference is 1. A chosen level is handed to the loading scene by writing its number to
 * "LevelNumer". Lock textures are painted over each level whose flag is 0.
 */
using UnityEngine;
using System;


[System.Serializable]
public class LevelController_Script : MonoBehaviour {
	
	
	//Screen Display 1024 x 768
		private float originalWidth = 1024f;
		private float originalHeight = 768f;
		private Vector3 scale;
		public GUISkin skin;
	
		public Texture lockLevelTexture;
		
		
		private int level1_Race;
		private int level2_Race;
		private int level3_Race;
		private int level4_Race;
	
	/// <summary>
	/// Seeds each unlock key with 0 on first run, so levels 2 to 4 start locked; existing values
	/// are left unchanged.
	/// </summary>
	public void Start () 
	{
		if(PlayerPrefs.HasKey("Level2Unlocked")) Debug.Log("hasKey");
			else PlayerPrefs.SetInt("Level2Unlocked", 0);
			
		if(PlayerPrefs.HasKey("Level3Unlocked")) Debug.Log("hasKey");
			else PlayerPrefs.SetInt("Level3Unlocked", 0);
		if(PlayerPrefs.HasKey("Level4Unlocked")) Debug.Log("hasKey");
			else PlayerPrefs.SetInt("Level4Unlocked", 0);

	}
	
	// Update is called once per frame
	public void Update () 
	{
	}
	
	public void OnGUI () 
	{

		/****************************************************
		*  for scalling UI on screen
		****************************************************/

		scale.x = Screen.width / originalWidth;
		// Rects below are in 1024 x 768 reference units and are scaled to the screen by the
		// matrix.
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		
		var svMat = GUI.matrix;//save current matrix
		GUI.skin = skin;
//substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, scale);
		GUI.skin.label.fontSize =30;
		
			// Back returns to the garage scene.
			if(GUI.Button(new Rect(20,50,80,50), "Back")){
					Application.LoadLevel("carGarageScene");
					
				}
				
				// LoadingScript reads this key to pick the gameplay scene, so the key's spelling
				// must match there.
				if(GUI.Button(new Rect(75,120,400,300), "Level1")){
					PlayerPrefs.SetInt("LevelNumer", 1);
					Application.LoadLevel("loadingScene");
					
				}
				if(GUI.Button(new Rect(525,120,400,300), "Level2")){
					// Pressing a locked level does nothing, because this check fails.
					if(PlayerPrefs.GetInt("Level2Unlocked") == 1){	
						PlayerPrefs.SetInt("LevelNumer", 2);
						Application.LoadLevel("loadingScene");
					}
				}
				if(GUI.Button(new Rect(75,450,400,300), "Level3")){
					if(PlayerPrefs.GetInt("Level3Unlocked") == 1){
						PlayerPrefs.SetInt("LevelNumer", 3);
						Application.LoadLevel("loadingScene");
					}
				}
				if(GUI.Button(new Rect(525,450,400,300), "Level4")){
					if(PlayerPrefs.GetInt("Level4Unlocked") == 1){
						PlayerPrefs.SetInt("LevelNumer", 4);
						Application.LoadLevel("loadingScene");
					}
				}
			
			// Drawn after the buttons so the lock appears on top. A flag holding a value other
			// than 0 or 1 shows no lock and still does not open the level.
			if(PlayerPrefs.GetInt("Level2Unlocked") == 0) GUI.DrawTexture (new Rect(525,120,400,300),lockLevelTexture);
				if(PlayerPrefs.GetInt("Level3Unlocked") == 0) GUI.DrawTexture (new Rect(75,450,400,300),lockLevelTexture);
				if(PlayerPrefs.GetInt("Level4Unlocked") == 0) GUI.DrawTexture (new Rect(525,450,400,300),lockLevelTexture);
		GUI.matrix = svMat; // restore matrix
	}
}
