/*
 * Drives a bike under player control only: the front wheels take UserSteer and the rear wheels
 * take torque and brakes. While IsDriveUser is set, Update runs DriveByUser and leans the body
 * into turns; otherwise it keeps the bike upright. It also applies a fall reset and an airborne
 * spin, and ResetMe returns the bike to the pose saved in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BikeDrive : MonoBehaviour {


	private float maxTroque=120;
	private float topSpeed=15;
	private float decellarationSpeed=60;
	public float speed;
	
	
	public Vector3 centerofMass1;
	public Rigidbody MyCarRB;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;

	
	
	
	public bool IsDriveUser;
	public bool IsAccelator;
	public bool IsBreak;

	
	public float UserSteer;
	

	
	
	Vector3 MyOldPos;
	Quaternion MyOldRotation;
	// Use this for initialization
	void Start () 
	{		
		MyOldPos = transform.position;
		MyOldRotation = transform.rotation;
		MyCarRB.centerOfMass = centerofMass1;
		IsDriveUser = false;		
	}
	void Update () {
		if (transform.position.y < -7) {
			transform.position = new Vector3 (transform.position.x, -6.631f, transform.position.z);	
			transform.rotation = Quaternion.Euler(0,0,0);
		}
		if (CarInAir) {
			
			transform.Rotate (8, 8, 8);
			// While CarInAir is set, the bike also drifts 0.05 along x and z each frame on top of
			// rising 0.15.
			transform.position = new Vector3 (transform.position.x + 0.05f, transform.position.y + 0.15f, transform.position.z + 0.05f);
		}

		
		if (IsDriveUser) {
			DriveByUser ();
			MapHandle.MeDrive=true;
			// Lean applies only when the rear wheel turns faster than 5 rpm either way: UserSteer
			// 20 gives a roll of -20 degrees. Below that the roll is zeroed.
			if (RearLeftWheel.rpm > 5 || RearLeftWheel.rpm < -5) {
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, -UserSteer * 1);
			} else {
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, 0);
			}
		} 
		else {
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, 0);
		}


	}

	private bool CarInAir;
	
	public void InAirAnim()
	{
		CarInAir = true;
		StartCoroutine (CarInAirAnimStop ());
	}
	
	IEnumerator CarInAirAnimStop ()
	{
		yield return new WaitForSeconds (0.5f);
		CarInAir = false;
	}





	
	/// <summary>
	/// Speed is never updated in this class, so it stays at its inspector value when compared
	/// with topSpeed.
	/// </summary>
	void DriveByUser()
	{
		
		FrontLeftWheel.steerAngle=UserSteer;
		FrontRightWheel.steerAngle=UserSteer;



		if ((IsBreak || Input.GetKey("down"))) {
			// This check reads the front wheel's rpm, while the accelerate branch below reads the
			// rear wheel.
			if (FrontLeftWheel.rpm>1) { 
				RearLeftWheel.brakeTorque = 95;
				RearRightWheel.brakeTorque = 95;
				
			}
			// Below topSpeed the rear wheels reverse at -120 with brakes released; above it,
			// torque is cut and the brakes go to 60.
			if (speed <= topSpeed) {
				RearLeftWheel.motorTorque = maxTroque * -1;
				RearRightWheel.motorTorque = maxTroque * -1;
				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;
			}
			else {
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
			}
		}
		
		else if ((IsAccelator || Input.GetKey("up"))) {			
			if (RearLeftWheel.rpm<-1) { 
				RearLeftWheel.brakeTorque = 95;
				RearRightWheel.brakeTorque = 95;
			}			
			if (speed <= topSpeed) {
				RearLeftWheel.motorTorque = maxTroque * 1;
				RearRightWheel.motorTorque = maxTroque * 1;
				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;
			}
			else {
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque = decellarationSpeed;  
				RearRightWheel.brakeTorque = decellarationSpeed;
			}
			
			
		}
		
		else{				
			
			// With no input the rear wheels brake at 60; the front wheels get no torque or brake
			// here.
			RearLeftWheel.motorTorque=0;
			RearRightWheel.motorTorque=0;			
			RearLeftWheel.brakeTorque=decellarationSpeed;
			RearRightWheel.brakeTorque=decellarationSpeed;
			
			
		}
		
	}
	
	public void ResetMe()
	{
		transform.position=MyOldPos;
		transform.rotation=MyOldRotation;
		// Clearing IsDriveUser makes Update stop driving and level the roll.
		IsDriveUser =false;
	}
}
