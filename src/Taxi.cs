/*
 * Drives a taxi either by AI along the waypoints under pathGroup or by the player through
 * UserSteer, IsAccelator, IsBreak or the arrow keys. Update first lifts the taxi back up if it has
 * dropped below -6.9, applies the short in-air tumble, then runs GetSteer and DriveByAI while
 * IsRunnable, or DriveByUser when IsDriveUser is set. The AccidentCheck coroutine, started in
 * Start, calls ResetMe when the AI taxi has not moved for ResetTime seconds. The limits topSpeed,
 * maxTroque and decellarationSpeed are shared fields that each branch rewrites every frame.
 */
using UnityEngine; 
using System.Collections.Generic; 
using System.Collections;
public class Taxi : MonoBehaviour {
	public float speed;//JEEP SPEED
	private float topSpeed = 10.0f;
    private float decellarationSpeed = 20.0f;
	private float maxTroque = 15f;
    private float maxsteer = 50.0f;
	public Vector3 centerofMass1;
	public Rigidbody MyCarRB;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	private List<Transform> path;
	public Transform pathGroup;
	/// <summary>
	/// Starts at 0 because GetPath leaves pathGroup out, so path[0] is already the first real
	/// waypoint.
	/// </summary>
	public int curentObj=0;
	public bool IsRunnable;
	public bool IsDriveUser;
	public bool IsAccelator;
	public bool IsBreak;
	public bool AheadPlayer;
	public float UserSteer;
    private Vector3 MyLastPosition;
    /// <summary>
    /// Multiplies forward torque in DriveByUser; with 1 the taxi gets plain maxTroque.
    /// </summary>
    public int GearMode = 1;
    private float ResetTime = 10.0f;
    private bool CarInAir;

    // Use this for initialization
    void Start () {
		MyCarRB.centerOfMass = centerofMass1;//SET CENTER OF MASS
		GetPath(); // GET CAR WAY POINTS
		IsRunnable=true; // NOT ENEMY CAR HERE            
		IsDriveUser=false; // FIRST PLAYER IS NOT DRIVE THIS CAR
		AheadPlayer=false;
		IsBreak=false;
        MyLastPosition = transform.position;
        StartCoroutine("AccidentCheck");
    }
	
    void Update()
	{
        // Keeps x and z but puts the taxi at height -6.631 with zero rotation, so a taxi that fell
        // below -6.9 is set upright again.
        if (this.transform.position.y <-6.9f)
        {
            transform.position = new Vector3(transform.position.x, -6.631f, transform.position.z);
            transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        }
        

        if(CarInAir)
        {
            // Runs each frame for 0.5 seconds after InAirAnim; a second call within that time is
            // ended by the first coroutine, which clears the same flag.
            transform.Rotate(8.0f, 8.0f, 8.0f);
            this.transform.position = new Vector3(transform.position.x+0.05f, transform.position.y + 0.15f, transform.position.z+0.05f);
        }


		if(IsDriveUser==false)//ENEMY CAR
		{
			if(IsRunnable==true)
			{
                // AI limits are restored every frame because the player branch raises them.
                // GetSteer may then lower topSpeed to 4 before DriveByAI reads it.
                topSpeed = 10.0f;
                maxTroque = 15f;
                decellarationSpeed = 20.0f;
                GetSteer();
				DriveByAI();
			}
		}
		else if(IsDriveUser==true)//PLAYER
		{
            topSpeed = 15.0f;
            maxTroque = 80f;
            decellarationSpeed = 60.0f;
            DriveByUser ();
            MapHandle.MeDrive = true;
		}

    }

    public void InAirAnim()
    {
        CarInAir = true;
        StartCoroutine(CarInAirAnimStop());
    }

    IEnumerator CarInAirAnimStop()
    {
        yield return new WaitForSeconds(0.5f);
        CarInAir = false;
    }

    void GetPath()
	{//GET CAR WAY POINT
		// GetComponentsInChildren also returns pathGroup itself, which the filter leaves out.
		Transform[] pathTransform = pathGroup.GetComponentsInChildren<Transform>();
		path = new List<Transform>();
		foreach (Transform waypoint in pathTransform)
		{
			if (waypoint != pathGroup)
			{
				path.Add(waypoint);
			}
		}
	}

    void GetSteer()
	{//not jeep
		// The waypoint takes the taxi's own height, so the local vector measures mainly ground
		// distance.
		Vector3 RelativeWaypointPosition = transform.InverseTransformPoint (path[curentObj].position.x,this.transform.position.y,path[curentObj].position.z);
		// Steer is maxsteer times the sine of the angle to the waypoint: local (3, 0, 4) has
		// magnitude 5 and gives 50 * 3 / 5 = 30 degrees.
		float newSteer = (maxsteer * (RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude));
		FrontLeftWheel.steerAngle = newSteer;
		FrontRightWheel.steerAngle = newSteer;
		// Within 1 unit the next waypoint is taken; past the last one it wraps to 0.
		if (RelativeWaypointPosition.magnitude <= 1)
        {
			curentObj++;
		}
		if(curentObj>=path.Count)
		{
			curentObj=0;
		}
		//FOR SLOWDOWN IF NEAR WAY POINT
		if (RelativeWaypointPosition.magnitude <= 5)
        {
			topSpeed = 4.0f;
		}
		else
		{
			topSpeed = 10.0f;
		}
	}

	void DriveByAI()
	{
		// Rigidbody speed in m/s times 3.6 gives km/h, so 3 m/s is 10.8, above the limit of 10.
		speed=GetComponent<Rigidbody>().velocity.magnitude*3.6f;	       
		if (speed <= topSpeed)
		{
			// Only the rear wheels are driven or braked by the AI.
			RearLeftWheel.motorTorque =maxTroque ;
			RearRightWheel.motorTorque = maxTroque;
			RearLeftWheel.brakeTorque = 0;
			RearRightWheel.brakeTorque = 0;
		}
		else
		{
			// Over the limit the AI brakes with decellarationSpeed and a slight reverse torque of
			// -1.
			RearLeftWheel.motorTorque = -1;
			RearRightWheel.motorTorque = -1;
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;    		
		}       	 
	}

    void DriveByUser()
	{//FOR USER PLAYER JEEP
		FrontLeftWheel.steerAngle =UserSteer;
		FrontRightWheel.steerAngle =UserSteer;
		// Speed comes from rear-left wheel spin: radius 0.4 at 500 rpm gives 6*0.4*500*60/30000 =
		// 2.4, rounded to 2. It is negative while rolling backward, so the limit checks below take
		// its size.
		speed=(6*RearLeftWheel.radius*RearLeftWheel.rpm*60)/30000;
		speed=Mathf.Round(speed);
		if (IsBreak==true || Input.GetKey("down"))
		{
            if (RearLeftWheel.rpm > 1)
            {
                RearLeftWheel.brakeTorque = 50f;
                RearRightWheel.brakeTorque = 50f;
                FrontLeftWheel.brakeTorque = 50f;
                FrontRightWheel.brakeTorque = 50f;
            }

            if (Mathf.Abs(speed) <= topSpeed)
            {
                // Below topSpeed the down input drives all four wheels backward, so the taxi slows
                // and then reverses up to topSpeed.
                FrontLeftWheel.motorTorque = maxTroque * -1.0f;
                FrontRightWheel.motorTorque = maxTroque * -1.0f;
                RearLeftWheel.motorTorque = maxTroque * -1.0f;
                RearRightWheel.motorTorque = maxTroque * -1.0f;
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
		else if (IsAccelator==true || Input.GetKey("up"))
		{
            if (RearLeftWheel.rpm < -1)
            {
                RearLeftWheel.brakeTorque = 50f;
                RearRightWheel.brakeTorque = 50f;
                FrontLeftWheel.brakeTorque = 50f;
                FrontRightWheel.brakeTorque = 50f;
            }
            if (Mathf.Abs(speed) <= topSpeed)
            {
                // Forward torque is maxTroque times GearMode, 80 with the default gear.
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
        }
		else
		{
            // With no input every wheel gets decellarationSpeed brake, 60 while the player drives,
            // so the taxi coasts to a stop.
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
	{//CAR Waits IF player ahead
		// AheadPlayer is only read in this class, so the reset is skipped whenever another
		// component has set it.
		if(AheadPlayer==false)
		{
			// Puts the taxi at its fixed start, restarts the path at 0 and hands control back to
			// the AI.
			this.transform.position = new Vector3 (-48.682f, -6.578f, -28.543f);
			this.transform.rotation = Quaternion.Euler (0, 0, 0);
			curentObj = 0;	
			IsDriveUser = false;
			IsRunnable = true;
		}		
	}

    IEnumerator AccidentCheck()
    {
        while (true)
        {
            yield return new WaitForSeconds(ResetTime);
            if (IsDriveUser == false)
            {
                // Unity's Vector3 equality allows a tiny tolerance, so a taxi that has stayed
                // still for ten seconds counts as stuck.
                if (MyLastPosition == transform.position)
                {
                    ResetMe();
                }
            }
            // The position is recorded even while the player drives, so the next check compares
            // against a fresh position.
            MyLastPosition = transform.position;
        }
    }

}
