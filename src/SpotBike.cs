/*
 * Drives a player-controlled vehicle that has no autonomous mode. Update only keeps it above the
 * floor, plays the InAirAnim tumble and, while IsDriveUser is set, runs DriveByUser. Only the rear
 * WheelColliders get motor and brake torque; the front pair only steer. Start records the pose
 * that ResetMe returns to.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class SpotBike : MonoBehaviour {
	
	/// <summary>
	/// Compared against topSpeed in DriveByUser but never assigned in this class, so the limit acts
	/// on whatever value is set from outside; at 0 the below-limit branches always run.
	/// </summary>
	public float speed ;



	public Vector3 centerofMass1;

	public Rigidbody MyCarRB;

	public WheelCollider FrontLeftWheel;

	public WheelCollider FrontRightWheel;

	public WheelCollider RearLeftWheel;

	public WheelCollider RearRightWheel;

	private float maxTroque = 120f;

	private float topSpeed = 15f;

	private float decellarationSpeed =60f;
	
	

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

		// The threshold here is -7, as for the bike, slightly lower than the -6.9 of the cars and
		// the tank.
		if(transform.position.y < -7)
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
	/// <summary>
	/// The brake flag or down key wins over the accelerate flag or up key; the limits stay at 120
	/// torque, 15 top speed and 60 braking, since nothing here changes them.
	/// </summary>
	private void DriveByUser()
	{
		FrontLeftWheel.steerAngle = UserSteer;
		FrontRightWheel.steerAngle = UserSteer;
		if (IsBreak || Input.GetKey ("down")) 
		{
			if(RearLeftWheel.rpm >1)
			{
				RearLeftWheel.brakeTorque = 95;
				RearRightWheel.brakeTorque = 95;
			}
			// Under the limit, braking input becomes full reverse torque on the rear wheels with
			// their brakes released.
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
		} else if (IsAccelator || Input.GetKey ("up")) 
		{

			if(RearLeftWheel.rpm <-1)
			{
				RearLeftWheel.brakeTorque = 95;
				RearRightWheel.brakeTorque = 95;
			}
			if (speed <= topSpeed) 
			{
				RearLeftWheel.motorTorque = maxTroque;
				RearRightWheel.motorTorque = maxTroque;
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
		}
		else
		{

			// With no input the rear wheels brake at 60 with no drive.
			RearLeftWheel.motorTorque = 0;
			RearRightWheel.motorTorque = 0;
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;


		}
	}
	/// <summary>
	/// Returns to the Start pose and hands control back by clearing IsDriveUser; the rigidbody's
	/// velocity is not touched here.
	/// </summary>
	public void ResetMe()
	{
		transform.position = MyOldPos;
		transform.rotation = MyOldRotation;
		IsDriveUser = false;
	}
}// End of Script
