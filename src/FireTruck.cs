using UnityEngine;
using System.Collections.Generic;
using System.Collections;


public class FireTruck : MonoBehaviour
{//FIRE TRUCK MAIN CODE

    public float speed;//JEEP SPEED
	private float topSpeed = 10.0f;
	private float decellarationSpeed=20.0f;
	private float maxTroque=15f;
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
	/// Starts at 1, skipping path[0], which is pathGroup's own position. The loop and ResetMe return to 1.
	/// </summary>
	public int curentObj = 1;
	public bool IsRunnable;
	public bool IsDriveUser;
	public bool IsAccelator;
	public bool IsBreak;
	public bool AheadPlayer;
	public float UserSteer;
    public Transform player; // PLAYER REFERENS.(UNITY INSPECTOR)
    private bool CarInAir;
    private Vector3 MyLastPosition;
    private float ResetTime = 10.0f;

    // Use this for initialization.
    void Start()
    {
        MyCarRB.centerOfMass = centerofMass1;//SET CENTER OF MASS
        GetPath(); // GET CAR WAY POINTS
        IsRunnable = true; // NOT ENEMY CAR HERE            
        IsDriveUser = false; // FIRST PLAYER IS NOT DRIVE THIS CAR
        AheadPlayer = false;
        IsBreak = false;
        MyLastPosition = transform.position;
        StartCoroutine("AccidentCheck");
    }

    //Update is called once per frame.
    void Update()
    {

        //IF CAR IS IN AIR THIS WILL CATCH
        if (CarInAir)
        {
            // Per-frame spin and climb for 0.5 s, so the effect scales with frame rate.
            transform.Rotate(8.0f, 8.0f, 8.0f);
            this.transform.position = new Vector3(transform.position.x + 0.05f, transform.position.y + 0.15f, transform.position.z + 0.05f);
        }

       
        if (IsDriveUser == false)//ENEMY CAR
        {
            if (IsRunnable == true)
            {
                // AI limits are reset each frame since player driving raises them. GetSteer can
                // still drop topSpeed to 4 before DriveByAI.
                topSpeed = 10.0f;
                maxTroque = 15f;
                decellarationSpeed = 20.0f;
                GetSteer();
                DriveByAI();
            }
        }
        else if (IsDriveUser == true)//PLAYER
        {
            topSpeed = 15.0f;
            maxTroque = 80f;
            decellarationSpeed = 60.0f;
            DriveByUser();
            MapHandle.MeDrive = true;
        }
        // CHECK PLAYER POSITION IS AHEAD OR NOT.
        Vector3 dir2 = player.transform.position - this.transform.position;
        float sqrLen2 = dir2.sqrMagnitude;
        // A squared distance of 80 is about 8.94 units. At exactly 80 the flag is left unchanged.
        // This runs every frame, so it overrides the value FTAccident sets, and player must be
        // assigned.
        if (sqrLen2 < 80.0f)
        {
            AheadPlayer = true;
        }
        if (sqrLen2 > 80.0f)
        {
            AheadPlayer = false;
        }
    }

    public void InAirAnim()
    {//HELLP OTHER SCRIPT TO NOTIFY AIR FORCE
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
		// The result includes pathGroup itself as the first entry; only this truck is filtered
		// out.
		Transform[] pathTransform = pathGroup.GetComponentsInChildren<Transform>();
		path = new List<Transform>();
		foreach (Transform waypoint in pathTransform)
		{
			if (waypoint != this.transform)
			{
				path.Add(waypoint);
			}
		}
	}

    void GetSteer()
	{//not jeep
		// The waypoint is flattened to the truck's height, so steering and arrival use horizontal
		// distance only.
		Vector3 RelativeWaypointPosition = transform.InverseTransformPoint(path[curentObj].position.x,this.transform.position.y,path[curentObj].position.z);		
		// Steer is maxsteer times the sine of the bearing: 30 degrees to the left gives 50 * -0.5
		// = -25.
		float newSteer = (maxsteer * (RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude));
		FrontLeftWheel.steerAngle = newSteer;
		FrontRightWheel.steerAngle = newSteer;
		// The truck counts a waypoint reached within 1.5 and slows within 10.
		if (RelativeWaypointPosition.magnitude <= 1.5f)
        {
			curentObj++;
		}
		// Wrapping right after the increment keeps the index in range, so the route loops.
		if(curentObj>=path.Count)
		{
			curentObj=1;
		}
		//FOR SLOWDOWN IF NEAR WAY POINT
		if (RelativeWaypointPosition.magnitude <= 10)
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
		// m/s times 3.6 is km/h, so 10 here means about 2.78 m/s.
		speed=GetComponent<Rigidbody>().velocity.magnitude*3.6f;	       
		if (speed <= topSpeed)
		{
			RearLeftWheel.motorTorque =maxTroque;
			RearRightWheel.motorTorque = maxTroque;
			RearLeftWheel.brakeTorque = 0;
			RearRightWheel.brakeTorque = 0;
		}
		else
		{
			RearLeftWheel.motorTorque = -1;
			RearRightWheel.motorTorque = -1;
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;    		
		}       	 
	}

    void DriveByUser()
	{//FOR USER PLAYER TRUCK
		FrontLeftWheel.steerAngle =UserSteer;
		FrontRightWheel.steerAngle =UserSteer;
		// Wheel-based speed: radius 0.5 at 400 rpm gives 6*0.5*400*60/30000 = 2.4, rounded to 2.
		// Reverse rolling makes it negative, so the limit never caps reversing.
		speed=(6*RearLeftWheel.radius*RearLeftWheel.rpm*60)/30000;
		speed=Mathf.Round(speed);
		// Brake is checked before accelerate, so it wins when both are held.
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
                FrontLeftWheel.motorTorque = maxTroque * 1.0f;
                FrontRightWheel.motorTorque = maxTroque * 1.0f;
                RearLeftWheel.motorTorque = maxTroque * 1.0f;
                RearRightWheel.motorTorque = maxTroque * 1.0f;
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

	/// <summary>
	/// Moves the truck to its spawn at yaw 90 only when the player is not within range or in the
	/// trigger.
	/// </summary>
	public void ResetMe()
	{//TRUCK WAITS IF player ahead
		if(AheadPlayer==false)
		{
			this.transform.position = new Vector3 (-21.7f, -6.5f, 15.47f);
			this.transform.rotation = Quaternion.Euler (0, 90, 0);
			curentObj = 1;	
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
                // Vector3 == uses a small tolerance, so a truck that barely moved in ResetTime
                // seconds counts as stuck.
                if (MyLastPosition == transform.position)
                {
                    ResetMe();
                }
            }
            // Refreshed after every check, including while the player drives.
            MyLastPosition = transform.position;
        }
    }
}
