/*
 * Runs the garage car picker: a 1-based counter selects one of six cars, and next and previous
 * buttons switch between them. A Target1 hit freezes the car and re-arms the buttons through
 * isNotDisableFunction. A press makes targetArray[0] a trigger so the new car can pass. When
 * Target2's flag rises, Update makes that collider solid again and hides the car shown before. The
 * choice is saved under "SelectedPlayerCar", which Start reads back.
 */
using UnityEngine;

[System.Serializable]
public class GarageController_Script : MonoBehaviour
{
		private float originalWidth = 1024f;
		private float originalHeight = 768f;
		private Vector3 scale;
		public GUISkin skin;

		/// <summary>
		/// 1-based and kept within 1..6 by the button guards; car n is stored at grageCarsArray[n -
		/// 1].
		/// </summary>
		private int carsButtonCounter = 1;

		public GameObject[] grageCarsArray;
		public GameObject[] targetArray;
		
		/// <summary>
		/// Direction of the last switch, which tells Update where the old car sits: counter - 2
		/// after next, counter after previous.
		/// </summary>
		private bool isNext;
		/// <summary>
		/// Static gate for next and previous. A Target1 hit sets it and each press clears it, so a
		/// second switch waits until the car reaches that target again.
		/// </summary>
		public static bool isNotDisableFunction;
	
		public StartUpSoundController_Script startUpSoundController;
	
		public GUIStyle nextButtonStyle;
		public GUIStyle previousButtonStyle;
		public GUIStyle backButtonStyle;
		public GUIStyle raceButtonStyle;
	
		// Use this for initialization
		public void Start ()
		{
		
				// The stored value is used as-is, so it must lie within 1..6 for the index to be
				// valid.
				if (PlayerPrefs.HasKey ("SelectedPlayerCar")) {
						carsButtonCounter = PlayerPrefs.GetInt ("SelectedPlayerCar");
						grageCarsArray [carsButtonCounter - 1].SetActive (true);
				} else {
						carsButtonCounter = 1;
						grageCarsArray [carsButtonCounter - 1].SetActive (true);
				}
		
				startUpSoundController = (StartUpSoundController_Script)FindObjectOfType (typeof(StartUpSoundController_Script));
			
				// The buttons stay inert until a car first hits Target1.
				isNotDisableFunction = false;
				// A static outlives scene loads: a hit from the last visit must not hide a car now.
				GarageTarget2Controller_Script1.setTriggerOFF = false;
		}
	
		// Update is called once per frame
		public void Update ()
		{
				// The flag stays true until the next button press, so this block repeats every
				// frame, re-applying the same position, active state and saved value. Example:
				// after next from 3 to 4, index 2 (car 3) is moved and hidden and 4 is saved.
				if (GarageTarget2Controller_Script1.setTriggerOFF) {
						targetArray [0].collider.isTrigger = false;
						if (isNext) {
								grageCarsArray [carsButtonCounter - 2].transform.localPosition = new Vector3 (-29.47121f, -11.43495f, -79.96838f);
								grageCarsArray [carsButtonCounter - 2].SetActive (false);
								PlayerPrefs.SetInt ("SelectedPlayerCar", carsButtonCounter);
						} else {
								grageCarsArray [carsButtonCounter].transform.localPosition = new Vector3 (-29.47121f, -11.43495f, -79.96838f);
								grageCarsArray [carsButtonCounter].SetActive (false);
								PlayerPrefs.SetInt ("SelectedPlayerCar", carsButtonCounter);
						}
				}
		}
	
		public void OnGUI ()
		{

				/****************************************************
		*  for scalling UI on screen
		****************************************************/

				scale.x = Screen.width / originalWidth;
				// Every Rect below is in a 1024 x 768 reference space. On a 2048 x 1536 screen
				// both factors are 2, so the race button at x 572 lands at 1144.
				scale.y = Screen.height / originalHeight;
				scale.z = 1;
	
				var svMat = GUI.matrix;//save current matrix
//substitute matrix - only scale is altered from standard
				GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
				GUI.skin = skin;
				GUI.skin.button.fontSize = 30;
		

		
		
				// Saves the current selection before leaving and unfreezes the static car flag,
				// since statics survive the scene load.
				if (GUI.Button (new Rect (572, 672, 452, 96), string.Empty, raceButtonStyle)) {
						PlayerPrefs.SetInt ("SelectedPlayerCar", carsButtonCounter);
						startUpSoundController.SendMessage ("playButtonSound");
						GarageCar_Script.freezeCar = false;
						Application.LoadLevel ("levelScene");
				}
				if (GUI.Button (new Rect (0, 672, 452, 96), string.Empty, backButtonStyle)) {
						startUpSoundController.SendMessage ("playButtonSound");
						GarageCar_Script.freezeCar = false;
						Application.LoadLevel ("mainMenuScene");
				}
				// The outer guard hides the button at the last car; the inner one also requires a
				// Target1 hit since the last switch.
				if (carsButtonCounter < 6) {
						if (GUI.Button (new Rect (920, 320, 74, 108), string.Empty, nextButtonStyle)) {
								startUpSoundController.SendMessage ("playButtonSound");
								if(carsButtonCounter<6 && isNotDisableFunction){
								// All five cases do the same steps: clear the Target2 flag, make
								// targetArray[0] a trigger, show the car at 0-based index counter
								// (the next car), then advance. Example: counter 2 shows index 2,
								// car 3, and becomes 3.
								switch (carsButtonCounter) {
								case 1:
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray [0].collider.isTrigger = true;
										grageCarsArray [carsButtonCounter].SetActive (true);
										isNext = true;
										isNotDisableFunction = false;
										carsButtonCounter++;
										break;
								case 2:
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray [0].collider.isTrigger = true;
										grageCarsArray [carsButtonCounter].SetActive (true);
										isNext = true;
										isNotDisableFunction = false;
										carsButtonCounter++;
										break;
								case 3:
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray [0].collider.isTrigger = true;
										grageCarsArray [carsButtonCounter].SetActive (true);
										isNext = true;
										isNotDisableFunction = false;
										carsButtonCounter++;
										break;
								case 4:
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray [0].collider.isTrigger = true;
										grageCarsArray [carsButtonCounter].SetActive (true);
										isNext = true;
										isNotDisableFunction = false;
										carsButtonCounter++;
										break;
								case 5:
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray [0].collider.isTrigger = true;
										grageCarsArray [carsButtonCounter].SetActive (true);
										isNext = true;
										isNotDisableFunction = false;
										carsButtonCounter++;
										break;	
							
								}
								}
						}
				}
				// Mirrors next, shown from car 2 upward. Each case shows index counter - 2 (the
				// car before) and then steps back. Example: counter 4 shows index 2, car 3, and
				// becomes 3; Update later hides index 3.
				if (carsButtonCounter > 1) {
						if (GUI.Button (new Rect (30, 320, 74, 108), string.Empty, previousButtonStyle)) {
								startUpSoundController.SendMessage ("playButtonSound");
								if(carsButtonCounter>1 && isNotDisableFunction){
								switch (carsButtonCounter) {
								case 2:
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray [0].collider.isTrigger = true;
										grageCarsArray [carsButtonCounter - 2].SetActive (true);
										isNext = false;
										isNotDisableFunction = false;
										carsButtonCounter--;
										break;
								case 3:
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray [0].collider.isTrigger = true;
										grageCarsArray [carsButtonCounter - 2].SetActive (true);
										isNext = false;
										isNotDisableFunction = false;
										carsButtonCounter--;
										break;
								case 4:
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray [0].collider.isTrigger = true;
										grageCarsArray [carsButtonCounter - 2].SetActive (true);
										isNext = false;
										isNotDisableFunction = false;
										carsButtonCounter--;
										break;
								case 5:
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray [0].collider.isTrigger = true;
										grageCarsArray [carsButtonCounter - 2].SetActive (true);
										isNext = false;
										isNotDisableFunction = false;
										carsButtonCounter--;
										break;
								case 6:
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray [0].collider.isTrigger = true;
										grageCarsArray [carsButtonCounter - 2].SetActive (true);
										isNext = false;
										isNotDisableFunction = false;
										carsButtonCounter--;
										break;
								}
								}
						}
				}

				GUI.matrix = svMat; // restore matrix


				
					

		}
	
}
