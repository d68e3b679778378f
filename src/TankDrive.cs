/*
 * Drives a player-controlled vehicle through the UserSteer, IsAccelator and IsBreak fields only,
 * with no keyboard reading. Update keeps it above -6.9, plays the InAirAnim tumble and runs
 * DriveByUser while IsDriveUser is set. ResetMe restores the pose saved in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class TankDrive : MonoBehaviour 
{
	
	/// <summary>
	/// Read by the topSpeed checks but not assigned in this class; at its default of 0 the
	/// below-limit branches always run.
	/// </summary>
	public float speed ;
	
	
	
	public Vector3 centerofMass1;
	
	public Rigidbody MyCarRB;
	
	public WheelCollider FrontLeftWheel;
	
	public WheelCollider FrontRightWheel;
	
	public WheelCollider RearLeftWheel;
	
	public WheelCollider RearRightWheel;
	
	/// <summary>
	/// These limits are fixed for this vehicle: 25 torque, 10 top speed and 20 braking, applied to
	/// the rear wheels only.
	/// </summary>
	private float maxTroque = 25f;
	
	private float topSpeed = 10f;
	
	private float decellarationSpeed =20;
	
	
	
	public bool IsDriveUser;
	
	public bool IsAccelator ;
	
	public bool IsBreak ;
	
	public float UserSteer ;
	
	
	
	

	
	/// <summary>
	/// Pose captured in Start and restored by ResetMe.
	/// </summary>
	private Vector3 MyOldPos;
	
	private Quaternion MyOldRotation;
	
	private bool CarInAir;
	
	// Use this for initialization
	void Start () 
	{
		MyOldPos = transform.position;
		MyOldRotation=transform.rotation;
		
		MyCarRB.centerOfMass = centerofMass1;
		
		
		
		IsDriveUser = false;
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
		if(transform.position.y < -6.9f)
		{
			transform.position = new Vector3 (transform.position.x,-6.631f,transform.position.z);
			transform.rotation = Quaternion.Euler (0, 0, 0);
		}
		if (CarInAir) 
		{
			transform.Rotate (8, 8, 8);
			transform.position = new Vector3 (transform.position.x+0.05f,transform.position.y+0.15f,transform.position.z+0.05f);
		}
		if (IsDriveUser) 
		{
			DriveByUser ();
			MapHandle.MeDrive = true;
		}
		
	} // End Of Update
	
	
	
	
	public void InAirAnim()
	{
		CarInAir = true;
		StartCoroutine (CarInAirAnimStop ());
	}
	IEnumerator CarInAirAnimStop()
	{
		yield return new WaitForSeconds (0.5f);
		CarInAir = false;
	}
	
	
	
	private void DriveByUser()
	{
		FrontLeftWheel.steerAngle = UserSteer;
		FrontRightWheel.steerAngle = UserSteer;
		// IsBreak takes priority over IsAccelator; under the limit it drives the rear wheels
		// backwards at 25 with their brakes released.
		if (IsBreak) 
		{
			if(RearLeftWheel.rpm >1)
			{
				RearLeftWheel.brakeTorque = 50;
				RearRightWheel.brakeTorque = 50;
			}
			if (speed <= topSpeed) 
			{
				RearLeftWheel.motorTorque = maxTroque*-1;
				RearRightWheel.motorTorque = maxTroque*-1;
				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;
			}
			else
			{
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
			}
		} else if (IsAccelator) 
		{
			// While the rear wheel spins backwards faster than 1 rpm, accelerating first sets 50
			// braking on the rear pair.
			if(RearLeftWheel.rpm <-1)
			{
				RearLeftWheel.brakeTorque = 50;
				RearRightWheel.brakeTorque = 50;
			}
			if (speed <= topSpeed) 
			{
				RearLeftWheel.motorTorque = maxTroque*1;
				RearRightWheel.motorTorque = maxTroque*1;
				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;
			}
			else
			{
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
			}
		} else
		{
			// With neither flag set the rear wheels brake at 20 with no drive.
			RearLeftWheel.motorTorque = 0;
			RearRightWheel.motorTorque = 0;
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;
			
			
		}
	}
	/// <summary>
	/// Clears IsDriveUser, so Update stops driving the tank until that flag is set again.
	/// </summary>
	public void ResetMe()
	{
		transform.position = MyOldPos;
		transform.rotation = MyOldRotation;
		IsDriveUser = false;
	}
}// End of Script
