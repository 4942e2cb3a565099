/*
 * Maps the "LevelNumer" preference, 1 to 4, to a gameplay scene name and loads that scene
 * asynchronously, with Start as a coroutine that waits until loading completes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingScript : MonoBehaviour {
	string loadLevel;
	
	// Use this for initialization
	public IEnumerator Start () 
	{
		switch(PlayerPrefs.GetInt("LevelNumer")){
			case 1:
			loadLevel = "gamePlayScene 1";
			break;
			case 2:
			loadLevel = "gamePlayScene 2";
			break;
			case 3:
			loadLevel = "gamePlayScene 3";
			break;
			case 4:
			loadLevel = "gamePlayScene 4";
			break;
		}
	
	AsyncOperation async = Application.LoadLevelAsync(loadLevel);
		yield return async;
	}
}
