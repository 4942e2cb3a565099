/*
 * Raises a static flag on any collision; GarageController_Script polls it and resets it.
 */
using UnityEngine;

[System.Serializable]
public class GarageTarget2Controller_Script1 : MonoBehaviour {

	public static bool setTriggerOFF;
	public void OnCollisionEnter (Collision other) 
	{		
		setTriggerOFF = true;
	}
}
