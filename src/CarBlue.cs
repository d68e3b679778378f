/*
 * Start sets the centre of mass, collects the waypoints under pathGroup and starts a 10-second
 * stall watchdog. Update then calls GetSteer before DriveByAI, or DriveByUser when IsDriveUser is
 * set. This car has no below-ground correction. It counts a waypoint as reached within 1 m and
 * slows to 4 within 5 m. In user mode it uses a limit of 15, torque 40 and braking 80. CBAccident
 * pauses it through IsRunnable and AheadPlayer, and ResetMe returns it to a spawn facing yaw 180.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Blue traffic car. It follows the waypoints under pathGroup or is driven by the player; the logic
/// is as in Bus.
/// </summary>
public class CarBlue : MonoBehaviour
{
    public float speed;
    /// <summary>
    /// Update rewrites these limits for the running mode, so the values given here only matter
    /// before the first driver runs.
    /// </summary>
    float maxTroque = 15.0f;
    float topSpeed = 10.0f;
    float decellarationSpeed = 20.0f;
    float maxsteer = 50.0f;
    public int GearMode = 1;
    public Vector3 centerofMass1;
    public Rigidbody MyCarRB;
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider RearLeftWheel;
    public WheelCollider RearRightWheel;
    List<Transform> path;
    public Transform pathGroup;
    /// <summary>
    /// This is the index into path of the current target. It wraps to 0 after the last waypoint.
    /// </summary>
    public int curentObj;
    /// <summary>
    /// While false the computer driver is skipped, so whatever torque CBAccident last wrote stays
    /// on the wheels.
    /// </summary>
    public bool IsRunnable;
    public bool IsDriveUser;
    public bool IsAccelator;
    public bool IsBreak;
    /// <summary>
    /// Set while a Player-tagged collider is in the trigger; ResetMe does nothing while it is true.
    /// </summary>
    public bool AheadPlayer;
    public float UserSteer;
    Vector3 MyLastPosition;
    private float ResetTime = 10.0f;
    bool CarInAir;
    void Start()
    {
        MyCarRB.centerOfMass = centerofMass1;
        GetPath();
        IsRunnable = true;
        IsDriveUser = false;
        AheadPlayer = false;
        IsBreak = false;
        MyLastPosition = transform.position;
        StartCoroutine("AccidentCheck");
    }
    void Update()
    {
        // The motion is per frame. At 60 fps the 0.5 s window gives about 30 steps, 240 degrees on
        // each axis and 4.5 units of rise.
        if (CarInAir)
        {
            transform.Rotate(8f, 8f, 8f);
            transform.position = new Vector3(transform.position.x + 0.05f, transform.position.y + 0.15f, transform.position.z + 0.05f);
        }

        if (!IsDriveUser)
        {
            if (IsRunnable)
            {
                // GetSteer overwrites topSpeed with 4 or 10 in the same frame, so it must come
                // before DriveByAI.
                topSpeed = 10f;
                maxTroque = 15f;
                decellarationSpeed = 20f;
                GetSteer();
                DriveByAI();
            }
        }
        else if (IsDriveUser)
        {
            topSpeed = 15.0f;
            maxTroque = 40f;
            decellarationSpeed = 80.0f;

            DriveByUser();
            MapHandle.MeDrive = true;
        }

    }

    public void InAirAnim()
    {
        CarInAir = true;
        // A repeated call starts another timer, and whichever timer expires first clears the flag.
        StartCoroutine(CarInAirAnimStop());
    }

    IEnumerator CarInAirAnimStop()
    {
        yield return new WaitForSeconds(0.5f);
        CarInAir = false;
    }

    void GetPath()
    {
        // GetComponentsInChildren returns pathGroup itself too; it is left out of the waypoints.
        Transform[] pathTransform = pathGroup.GetComponentsInChildren<Transform>();
        path = new List<Transform>();
        for (int i = 0; i < pathTransform.Length; i++)
        {
            if (pathTransform[i] != pathGroup)
            {
                path.Add(pathTransform[i]);
            }
        }
    }
    void GetSteer()
    {
        // The waypoint is taken at the car's own height, so the local x is the sideways offset and
        // height differences are ignored. path must not be empty.
        Vector3 RelativeVector = transform.InverseTransformPoint(path[curentObj].position.x, transform.position.y, path[curentObj].position.z);
        // x / magnitude is the sine of the bearing, scaled to at most 50 degrees either way.
        // Example: local (3, 0, 4) gives 50 × 3/5 = 30 degrees, and at 5 m this also sets topSpeed
        // to 4.
        float newSteer = (maxsteer * (RelativeVector.x / RelativeVector.magnitude));
        FrontLeftWheel.steerAngle = newSteer;
        FrontRightWheel.steerAngle = newSteer;

        if (RelativeVector.magnitude <= 1f)
        {
            curentObj++;
        }
        // The wrap keeps the route looping: with 4 waypoints, passing index 3 gives 4, which
        // resets to 0.
        if (curentObj >= path.Count)
        {
            curentObj = 0;
        }
        if (RelativeVector.magnitude <= 5f)
        {
            topSpeed = 4;

        }
        else
        {
            topSpeed = 10;

        }
    }
    void DriveByAI()
    {
        // m/s × 3.6 gives km/h. Example: 3 m/s gives 10.8, above 10, so the else branch brakes.
        speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
        if (speed <= topSpeed)
        {
            RearLeftWheel.motorTorque = maxTroque;
            RearRightWheel.motorTorque = maxTroque;
            RearLeftWheel.brakeTorque = 0;
            RearRightWheel.brakeTorque = 0;
        }
        else
        {
            // Over the limit, a slight reverse torque plus brake torque on the rear wheels slows
            // the car until it is back under topSpeed.
            RearLeftWheel.motorTorque = -1;
            RearRightWheel.motorTorque = -1;
            RearLeftWheel.brakeTorque = decellarationSpeed;
            RearRightWheel.brakeTorque = decellarationSpeed;
        }
    }
    void DriveByUser()
    {
        FrontLeftWheel.steerAngle = UserSteer;
        FrontRightWheel.steerAngle = UserSteer;
        // This is radius × rpm × 0.012, negative when the wheel spins backward. Example: radius
        // 0.4 and rpm 1000 give 4.8, rounded to 5.
        speed = 6 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 30000;
        speed = Mathf.Round(speed);
        // The brake test runs first, so it wins when both inputs are active.
        if (IsBreak || Input.GetKey("down"))
        {
            if (RearLeftWheel.rpm > 1)
            {
                RearLeftWheel.brakeTorque = 50;
                RearRightWheel.brakeTorque = 50;
                FrontLeftWheel.brakeTorque = 50;
                FrontRightWheel.brakeTorque = 50;
            }
            // Negative rpm makes speed negative, so reverse is limited by its size.
            if (Mathf.Abs(speed) <= topSpeed)
            {
                // Under the limit, brake input pushes all four wheels backward with torque 40, so
                // the car stops and then reverses.
                FrontLeftWheel.motorTorque = (maxTroque * -1);
                FrontRightWheel.motorTorque = (maxTroque * -1);
                RearLeftWheel.motorTorque = (maxTroque * -1);
                RearRightWheel.motorTorque = (maxTroque * -1);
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
        else if (IsAccelator || Input.GetKey("up"))
        {
            if (RearLeftWheel.rpm < -1)
            {
                RearLeftWheel.brakeTorque = 50;
                RearRightWheel.brakeTorque = 50;
                FrontLeftWheel.brakeTorque = 50;
                FrontRightWheel.brakeTorque = 50;

            }
            if (Mathf.Abs(speed) <= topSpeed)
            {
                // Forward torque is 40 × GearMode, so a negative GearMode would drive backward.
                FrontLeftWheel.motorTorque = (maxTroque * GearMode);
                FrontRightWheel.motorTorque = (maxTroque * GearMode);
                RearLeftWheel.motorTorque = (maxTroque * GearMode);
                RearRightWheel.motorTorque = (maxTroque * GearMode);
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
            // With no input all four wheels brake at decellarationSpeed, which is 80 in user mode.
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
        // Skipped while AheadPlayer is set. Otherwise the car returns to spawn, restarts at
        // waypoint 0 and goes back to the computer driver.
        if (AheadPlayer == false)
        {
            transform.position = new Vector3(-28.334f, -6.524f, 48.302f);
            transform.rotation = Quaternion.Euler(0, 180.0f, 0);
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
                // A computer-driven car unmoved since the previous sample is reset. That includes
                // one held by an ENEMY trigger but not one held by the player.
                if (MyLastPosition == this.transform.position)
                {
                    ResetMe();
                }
            }
            // The sample is refreshed on every pass, even while the player drives.
            MyLastPosition = this.transform.position;
        }
    }
}
