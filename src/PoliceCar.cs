/*
 * Drives a four-wheeled car through WheelColliders, either along a waypoint route on its own or
 * from player input. Start builds the route from pathGroup's children and starts a coroutine that
 * resets the car if it stops moving. Each frame, Update keeps the car above a floor height and
 * plays the short tumble started by InAirAnim. It then picks a mode from IsDriveUser. In route
 * mode GetSteer aims the front wheels at waypoint curentObj and DriveByAI holds the rear wheels
 * near topSpeed. In player mode DriveByUser reads UserSteer, the flags and the arrow keys.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PoliceCar : MonoBehaviour
{
public float speed ;



/// <summary>
/// Copied into MyCarRB.centerOfMass in Start, in the rigidbody's local space.
/// </summary>
public Vector3 centerofMass1;

public Rigidbody MyCarRB;

public WheelCollider FrontLeftWheel;

public WheelCollider FrontRightWheel;

public WheelCollider RearLeftWheel;

public WheelCollider RearRightWheel;


/// <summary>
/// These are starting values only; Update overwrites all three each frame with the route-mode
/// figures (15, 10, 20) or the player-mode figures (100, 15, 60).
/// </summary>
private float maxTroque = 15f;

private float topSpeed = 10f;

private float decellarationSpeed =20;


/// <summary>
/// Waypoints in visiting order, filled once by GetPath and indexed by curentObj.
/// </summary>
List<Transform> path;

public Transform pathGroup;

/// <summary>
/// Route driving runs only while this is true; Start and ResetMe set it.
/// </summary>
public bool IsRunnable;

public bool IsDriveUser;

public bool IsAccelator ;

public bool IsBreak ;

public bool AheadPlayer;

public float UserSteer ;

/// <summary>
/// Index into path of the waypoint being steered for; it starts and wraps at 1, never 0.
/// </summary>
public int curentObj =1;

private float maxsteer = 50f; // Maximum car steer

public int GearMode=1;





private Vector3 MyLastPosition;

private bool CarInAir;

/// <summary>
/// Seconds between AccidentCheck's position comparisons.
/// </summary>
float ResetTime=10;

// Use this for initialization
void Start()
{


		MyCarRB.centerOfMass = centerofMass1;



		// GetPath must run before Update's first GetSteer, which indexes into path.
		GetPath();
		IsRunnable = true;
		IsDriveUser = false;
		AheadPlayer = false;
		IsBreak = false;

		MyLastPosition = transform.position;
		// The coroutine's loop never exits; it wakes every ResetTime seconds.
		StartCoroutine ("AccidentCheck");

}

// Update is called once per frame
void Update()
{

	// Falling below -6.9 snaps the car back to a height of -6.631 and sets it upright, keeping x
	// and z.
	if(transform.position.y < -6.9f)
	{
		transform.position = new Vector3 (transform.position.x,-6.631f,transform.position.z);
		transform.rotation = Quaternion.Euler (0, 0, 0);
	}
	// While the tumble runs, each frame turns the car 8 degrees about each axis, lifts it 0.15 and
	// shifts it 0.05 in x and z, moving the transform directly rather than applying forces.
	if (CarInAir) 
	{
		transform.Rotate (8, 8, 8);
		transform.position = new Vector3 (transform.position.x+0.05f,transform.position.y+0.15f,transform.position.z+0.05f);
	}
	if (!IsDriveUser)
        {
		// When IsRunnable is false nothing is written here, so the wheels keep whatever torques
		// were last set.
		if (IsRunnable) {
				topSpeed = 10;
				maxTroque = 15f;
				decellarationSpeed = 20f;
				// GetSteer runs first so that its near-waypoint slowdown applies to this frame's
				// DriveByAI.
				GetSteer ();
				DriveByAI ();
		}
	}
    else if (IsDriveUser)
    {
		topSpeed = 15f;
		maxTroque = 100f;
		decellarationSpeed = 60f;
		DriveByUser ();
		MapHandle.MeDrive = true;
	}

} // End Of Update

/// <summary>
/// Starts a 0.5 second tumble; a second call before it ends starts another timer, and the first to
/// expire clears the flag.
/// </summary>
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
/// GetComponentsInChildren also returns pathGroup's own transform, first in the array, and it stays
/// in the list; only the car's transform is filtered out, so the route proper starts at index 1.
/// </summary>
void GetPath()
{
    Transform[] pathTransform = pathGroup.GetComponentsInChildren<Transform>();
    path = new List<Transform>();

    foreach (Transform waypoint in pathTransform)
    {
        if (waypoint != transform)
        {
            path.Add(waypoint);
        }
    }
} // End Of GetPath //

private void GetSteer()
{
	// The waypoint is taken at the car's own height, so its height is ignored.
	Vector3 RelativeVector = transform.InverseTransformPoint (path [curentObj].position.x,  transform.position.y,  path [curentObj].position.z);
	// x over magnitude is the sine of the bearing, so steer runs from -50 to 50; a waypoint 3 to
	// the right and 4 ahead gives 3/5 = 0.6, i.e. 30 degrees.
	float newSteer = (maxsteer * (RelativeVector.x / RelativeVector.magnitude) );
	FrontLeftWheel.steerAngle = newSteer;
	FrontRightWheel.steerAngle = newSteer;

	// Within 1 unit the next waypoint is targeted from the next frame on; past the last index the
	// route restarts at 1.
	if(RelativeVector.magnitude<=1)
	{
		curentObj++;
	}
	if(curentObj >=path.Count)
	{
		curentObj = 1;
	}
	// Within 5 units the target speed drops from 10 to 4, which DriveByAI then enforces.
	if (RelativeVector.magnitude <= 5) 
	{
		topSpeed = 4;
	}
	else
	{
		topSpeed = 10;
	}
} // End of Get Steer //

    private void DriveByAI()
    {
	// Rigidbody speed in units per second times 3.6, the m/s to km/h factor; 2 units/s gives 7.2.
	speed = GetComponent<Rigidbody> ().velocity.magnitude * 3.6f;
	// Below the limit the rear wheels push with maxTroque and brakes are released; above it they
	// get a slight reverse torque plus decellarationSpeed braking. At 7.2 the car drives on toward
	// a distant waypoint (limit 10) but brakes near one (limit 4).
	if (speed <= topSpeed) {
		RearLeftWheel.motorTorque = maxTroque;
		RearRightWheel.motorTorque = maxTroque;
		RearLeftWheel.brakeTorque = 0;
		RearRightWheel.brakeTorque = 0;
	} else {
		RearLeftWheel.motorTorque = -1;
		RearRightWheel.motorTorque = -1;
		RearLeftWheel.brakeTorque = decellarationSpeed;
		RearRightWheel.brakeTorque = decellarationSpeed;
	}
    }
	
	/// <summary>
	/// The IsBreak flag or down key takes priority over the IsAccelator flag or up key, and all
	/// four wheels receive torque and brakes.
	/// </summary>
	private void DriveByUser()
	{
	FrontLeftWheel.steerAngle = UserSteer;
	FrontRightWheel.steerAngle = UserSteer;



		// This is taken from wheel rpm, not body velocity, and is signed. Radius 0.5 at 1000 rpm
		// gives 6. Reverse spin gives a negative value, so the topSpeed checks take its size.
		speed = 6f * RearLeftWheel.radius * RearLeftWheel.rpm * 60f / 30000f;
		speed = Mathf.Round(speed);
		if (IsBreak || Input.GetKey ("down")) 
		{
			if(RearLeftWheel.rpm >1)
			{
				RearLeftWheel.brakeTorque = 50;
				RearRightWheel.brakeTorque = 50;
				FrontLeftWheel.brakeTorque = 50;
				FrontRightWheel.brakeTorque = 50;
			}
			// Under the limit, braking input drives all four wheels backwards at full torque with
			// every brake released, so holding it reverses the car; over the limit the car coasts
			// with decellarationSpeed braking.
			if (Mathf.Abs(speed) <= topSpeed) 
			{
				FrontLeftWheel.motorTorque = maxTroque * -1;
				FrontRightWheel.motorTorque = maxTroque * -1;
				RearLeftWheel.motorTorque = maxTroque*-1;
				RearRightWheel.motorTorque = maxTroque*-1;
				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;
				FrontLeftWheel.brakeTorque = 0;
				FrontRightWheel.brakeTorque = 0;
			}
			else
			{
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
				FrontLeftWheel.brakeTorque = decellarationSpeed;
				FrontRightWheel.brakeTorque = decellarationSpeed;
			}
		}
		else if (IsAccelator || Input.GetKey ("up")) 
		{
			if(RearLeftWheel.rpm <-1)
			{
				RearLeftWheel.brakeTorque = 50;
				RearRightWheel.brakeTorque = 50;
				FrontLeftWheel.brakeTorque = 50;
				FrontRightWheel.brakeTorque = 50;
			}
			if (Mathf.Abs(speed) <= topSpeed) 
			{
				// GearMode multiplies the torque; with the default 1 and the player-mode maxTroque
				// of 100, each wheel gets 100.
				FrontLeftWheel.motorTorque = maxTroque * GearMode;
				FrontRightWheel.motorTorque = maxTroque * GearMode;
				RearLeftWheel.motorTorque = maxTroque * GearMode;
				RearRightWheel.motorTorque = maxTroque * GearMode;
				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;
				FrontLeftWheel.brakeTorque = 0;
				FrontRightWheel.brakeTorque = 0;
			}
			else
			{
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
				FrontLeftWheel.brakeTorque = decellarationSpeed;
				FrontRightWheel.brakeTorque = decellarationSpeed;
			}
		} else
		{

			// With no input there is no torque and all brakes sit at decellarationSpeed, 60 in
			// player mode, so the car comes to a stop.
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
			RearLeftWheel.motorTorque = 0;
			RearRightWheel.motorTorque = 0;
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;
			FrontLeftWheel.brakeTorque = decellarationSpeed;
			FrontRightWheel.brakeTorque = decellarationSpeed;


		}
	}
    public void ResetMe()
    {
		// There is no reset while AheadPlayer is set. Otherwise the car returns to a fixed pose,
		// heads for its first waypoint (index 1), and goes back to route following.
		if (!AheadPlayer)
        {
		    transform.position = new Vector3(-5.58f, -6.38f, -48.89f);
		    transform.rotation = Quaternion.Euler(0, 0, 0);
		    curentObj = 1;
		    IsDriveUser = false;
		    IsRunnable = true;
        }
    }

    /// <summary>
    /// While not player-driven, an exactly equal position after ResetTime (10) seconds, meaning no
    /// movement at all, calls ResetMe. The saved position is refreshed on every pass, player-driven
    /// or not.
    /// </summary>
    IEnumerator AccidentCheck()
    {
		while (true) 
		{
			yield return new WaitForSeconds (ResetTime);
			if(!IsDriveUser)
			{
				if (MyLastPosition==transform.position)
				{
					ResetMe ();
				}
			}
			MyLastPosition = transform.position;
		}
	}
}// End of Script
