/*
 * Shows a scaled screen whose only control is a Back button that leads to the main menu.
 */
using UnityEngine;

[System.Serializable]
public class MoreGamesController_Script : MonoBehaviour {
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;

	public void Start () 
	{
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
		// Placed relative to the reference height: 768 - 120 = 648, so the 100-unit button ends 20
		// units above the bottom edge.
		if(GUI.Button(new Rect(100, originalHeight-120, 100, 100),"Back")){
			Application.LoadLevel("mainMenuScene");
		}
		GUI.matrix = svMat; // restore matrix
	}
}
