/*
 * Drives a garage car by turning front-wheel speed into engine RPM, choosing a gear from that RPM,
 * and applying torque that shrinks as the gear ratio grows. The static freezeCar flag, set by the
 * garage scripts, zeroes the drive and pins the body in place.
 */
using UnityEngine;

[System.Serializable]
public class GarageCar_Script : MonoBehaviour {

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio;
	public int CurrentGear = 0;
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	/// <summary>
	/// Shared by every instance and rewritten in Update each frame: 0 while frozen, 2.5 otherwise.
	/// </summary>
	public static float speedFactor;
	private float EngineRPM;
	
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	
	
	public static bool freezeCar;
	
	// Use this for initialization
	public void Start () {
		rigidbody.centerOfMass = new Vector3(-0.013f, 0, 0);
	}
	
	// Update is called once per frame
	public void Update () {
		// Above a speed of 190 the larger drag holds the car back.
		if(rigidbody.velocity.magnitude > 190){
			rigidbody.drag = 0.75f;	
		}else{
			rigidbody.drag = 0.1f;	
		}

		// Example: wheels at 400 and 600 rpm in a gear of ratio 3 give 500 * 3 = 1500 engine RPM.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		ShiftGears();
		// This uses the speedFactor written at the end of the previous frame. With ratio 4 and
		// factor 2.5 it gives 600 / 4 * 2.5 = 375.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		
		if(freezeCar){
			speedFactor = 0;
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationY
									| RigidbodyConstraints.FreezeRotationZ 
									| RigidbodyConstraints.FreezePositionZ 
									| RigidbodyConstraints.FreezePositionX
									| RigidbodyConstraints.FreezeRotationX
									| RigidbodyConstraints.FreezePositionY;
		}else{
			speedFactor = 2.5f;
			rigidbody.constraints = RigidbodyConstraints.None;				
		}
		
	}
	
	/// <summary>
	/// Above MaxEngineRPM it scans up from index 0 for the first gear that keeps front-left wheel
	/// rpm times ratio under the max. Below MinEngineRPM it scans down from the last index for the
	/// first gear above the min. If no gear fits, the current one stays. Example: rpm 500, ratios
	/// {4, 2, 1}, max 3000 picks index 0, since 2000 &lt; 3000.
	/// </summary>
	public void ShiftGears(){
		int GearNumber;
		 if ( EngineRPM >= MaxEngineRPM ) {
	         GearNumber = CurrentGear;
	         for( int i = 0; i < GearRatio.Length; i ++ ) {
	             if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ) {
					GearNumber = i;
					break;
	             }
	         }
			 CurrentGear = GearNumber;
	     }
			 
	     if (EngineRPM <= MinEngineRPM ){
	         GearNumber = CurrentGear;
	         for( int i = GearRatio.Length-1; i >= 0; i -- ) {
	             if ( FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM ) {
					GearNumber = i;
					break;
	             }
	         }
			 CurrentGear = GearNumber;
	     }
	}	
}
