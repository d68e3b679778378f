/*
 * Drives an ambulance with four WheelColliders, either around a looped waypoint route or under
 * player control. In AI mode Update calls GetSteer, which aims the front wheels at path[curentObj]
 * and sets the speed cap, then DriveByAI, which applies rear torque or brake. With IsDriveUser set
 * it calls DriveByUser instead. ABAccident triggers write IsRunnable and AheadPlayer from outside,
 * and AccidentCheck, started in Start, calls ResetMe when the car has not moved for ResetTime
 * seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class AmbulanceCar : MonoBehaviour {
	
	private float maxTroque=15;
	private float topSpeed=10;
	private float decellarationSpeed=20;
	public float speed;
	
	
	public int curentObj=1;
	private float maxsteer=50;
	private Vector3 MyLastPosition;
	public Vector3 centerofMass1;
	public Rigidbody MyCarRB;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	List<Transform> path;
	public Transform pathGroup;
	
	public int GearMode=1;
	
	
	
	public bool IsRunnable;
	public bool IsDriveUser;
	public bool IsAccelator;
	public bool IsBreak;
	public bool AheadPlayer;
	
	public float UserSteer;
	
	private float ResetTime=10;
	
	
	
	// Use this for initialization
	void Start () 
	{
		
		MyCarRB.centerOfMass = centerofMass1;
		GetPath();
		IsRunnable = true;
		IsDriveUser = false;
		AheadPlayer = false;
		IsBreak = false;
		MyLastPosition = transform.position;
		StartCoroutine ("AccidentCheck");
		
		
	}
	void Update () 
	{	
		// Below y -6.9 the car is put back at y -6.631 and set upright, keeping its x and z.
		if (transform.position.y < -6.9f) {
			transform.position = new Vector3 (transform.position.x, -6.631f, transform.position.z);
			transform.rotation = Quaternion.Euler(0,0,0);
		}
		// For the 0.5 s that InAirAnim keeps CarInAir set, the car spins 8 degrees per axis and
		// rises 0.2 units every frame, so the total depends on frame rate.
		if (CarInAir) {
			
			transform.Rotate (8, 8, 8);
			transform.position = new Vector3 (transform.position.x, transform.position.y + 0.2f, transform.position.z);
		}
		
		
		if (!IsDriveUser) {
			if (IsRunnable) {
				// Reset every frame so the user-mode values (15, 80, 60) do not carry into AI
				// driving; GetSteer then overwrites topSpeed with 4 or 10.
				topSpeed = 10;
				maxTroque = 15;
				decellarationSpeed = 20;
				GetSteer ();
				DriveByAI ();
				
			}
		}
		else if (IsDriveUser) {
			topSpeed = 15;
			maxTroque = 80;
			decellarationSpeed = 60;
			DriveByUser ();
			MapHandle.MeDrive=true;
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
		transform.rotation = Quaternion.Euler(0,0,0);
	}
	
	void GetPath ()
	{
		Transform[] allChilds = pathGroup.GetComponentsInChildren<Transform> ();
		
		
		// GetComponentsInChildren also returns pathGroup's own Transform, and only this car's
		// Transform is filtered out. Since curentObj starts at 1 and wraps back to 1, path[0] is
		// never a target.
		path = new List<Transform> ();// we will store the object obj01,obj02,obj03,obj04..
		
		
		foreach (Transform obj in allChilds) {
			if (obj != transform) {
				path.Add (obj);	}
		}
		
		
	}
	void GetSteer()
	{
			
		// to know for the car where will it go let's say next target = 3
		Vector3 RelativeVector = transform.InverseTransformPoint (path [curentObj].position.x, transform.position.y, path [curentObj].position.z);
		
		// steer is maxsteer times the sine of the angle to the target: a target 3 right and 4
		// ahead gives magnitude 5, so steer is 50*3/5 = 30 degrees.
		float steer = maxsteer*(RelativeVector.x / RelativeVector.magnitude);
		FrontLeftWheel.steerAngle=steer;
		FrontRightWheel.steerAngle=steer;
		
		
		// no we need to know when 3 has been achieved let's say at 1.5f 
		if(RelativeVector.magnitude<=1.5f)
		{
			curentObj++;
		}
		if (curentObj>=path.Count)
		{
			curentObj=1;
		}
		
		// Within 10 units the cap drops to 4 km/h, so the car slows before reaching the 1.5 unit
		// switch radius.
		if (RelativeVector.magnitude <= 10) 
		{
			topSpeed=4;			
			
		}
		else{
			topSpeed=10;
		}
		
		
		
	}
	void DriveByAI()
	{
		// Rigidbody speed in m/s times 3.6 gives km/h. At 3 m/s that is 10.8, above a cap of 10,
		// so the else branch brakes.
		speed=GetComponent<Rigidbody>().velocity.magnitude*3.6f;
		if(speed<=topSpeed)
		{	
			RearLeftWheel.motorTorque=maxTroque;
			RearRightWheel.motorTorque=maxTroque;
			RearLeftWheel.brakeTorque=0;
			RearRightWheel.brakeTorque=0;
		}
		else
		{
			RearLeftWheel.motorTorque=-1;
			RearRightWheel.motorTorque=-1;
			RearLeftWheel.brakeTorque=decellarationSpeed;
			RearRightWheel.brakeTorque=decellarationSpeed;
		}
		
		
	}
	void DriveByUser()
	{
		FrontLeftWheel.steerAngle=UserSteer;
		FrontRightWheel.steerAngle=UserSteer;
		// Speed is estimated from the rear-left wheel: radius 0.5 at 500 rpm gives
		// 6*0.5*500*60/30000 = 3, which is then rounded. It is negative when the wheel rolls
		// backward.
		speed = 6 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 30000;
		speed=Mathf.Round(speed);
		


		// With the down key or IsBreak, all four wheels drive backward while |speed| is within
		// topSpeed; above that, torque is cut and decellarationSpeed braking applies.
		if ((IsBreak || Input.GetKey("down"))) {
			if (RearLeftWheel.rpm>1) { 
				RearLeftWheel.brakeTorque = 50;
				RearRightWheel.brakeTorque = 50;
				FrontLeftWheel.brakeTorque = 50;
				FrontRightWheel.brakeTorque = 50;
			}
			if (Mathf.Abs(speed) <= topSpeed) {
				FrontLeftWheel.motorTorque = maxTroque * -1;
				FrontRightWheel.motorTorque = maxTroque * -1;
				RearLeftWheel.motorTorque = maxTroque * -1;
				RearRightWheel.motorTorque = maxTroque * -1;
				
				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;
				FrontLeftWheel.brakeTorque = 0;
				FrontRightWheel.brakeTorque = 0;
			}
			else {
				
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
		
		else if ((IsAccelator || Input.GetKey("up"))) {			
			if (RearLeftWheel.rpm<-1) { 
				RearLeftWheel.brakeTorque = 50;
				RearRightWheel.brakeTorque = 50;
				FrontLeftWheel.brakeTorque = 50;
				FrontRightWheel.brakeTorque = 50;
			}

			if (Mathf.Abs(speed) <= topSpeed) {
				// Forward torque scales with GearMode: with maxTroque 80, GearMode 1 gives 80 and
				// GearMode 2 gives 160.
				FrontLeftWheel.motorTorque = maxTroque * GearMode;
				FrontRightWheel.motorTorque = maxTroque * GearMode;
				RearLeftWheel.motorTorque = maxTroque * GearMode;
				RearRightWheel.motorTorque = maxTroque * GearMode;
				
				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;
				FrontLeftWheel.brakeTorque = 0;
				FrontRightWheel.brakeTorque = 0;
			}
			else {
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
				FrontLeftWheel.brakeTorque = decellarationSpeed;
				FrontRightWheel.brakeTorque = decellarationSpeed;
			}
			
			
		}
		
		else{				
			
			FrontLeftWheel.motorTorque=0;
			FrontRightWheel.motorTorque=0;
			RearLeftWheel.motorTorque=0;
			RearRightWheel.motorTorque=0;
			
			RearLeftWheel.brakeTorque=decellarationSpeed;
			RearRightWheel.brakeTorque=decellarationSpeed;
			FrontLeftWheel.brakeTorque=decellarationSpeed;
			FrontRightWheel.brakeTorque=decellarationSpeed;	
			
		}
		
	}
	
	public void ResetMe()
	{
		// While AheadPlayer is set nothing happens; otherwise the car returns to a fixed spawn
		// pose, restarts at waypoint 1 and goes back to AI control.
		if (!AheadPlayer) {
			transform.position = new Vector3 (-33.37f, -6.5f, -4.41f);
			transform.rotation = Quaternion.Euler (0, 90, 0);
			curentObj = 1;
			IsDriveUser = false;
			IsRunnable = true;
		}
	}
	IEnumerator AccidentCheck()
	{
		while(true){
			yield return new WaitForSeconds(ResetTime);
			// Vector3 == compares within a small tolerance. The sample is refreshed on every pass,
			// even in user mode.
			if(!IsDriveUser && MyLastPosition == transform.position)
			{				
				ResetMe();

			}
			MyLastPosition = transform.position;
			
		}
	}
	
}
