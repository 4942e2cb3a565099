/*
 * Freezes the garage car on contact and re-arms the garage's next and previous buttons.
 */
using UnityEngine;

[System.Serializable]
public class GarageTarget1Controller_Script : MonoBehaviour {

	public void OnCollisionEnter (Collision other) 
	{		
		GarageCar_Script.freezeCar = true;
		GarageController_Script.isNotDisableFunction = true;
	}
}
