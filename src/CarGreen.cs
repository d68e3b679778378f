/*
 * Moves a wheel-collider car around a looping waypoint route or under player control, chosen each
 * frame by IsDriveUser. Start gathers the waypoints and starts a 10-second stall check. Update
 * first corrects a car that has fallen below y = -6.9, then runs GetSteer and DriveByAI, or
 * DriveByUser. Waypoints count as reached within 2 m, and the car slows to 4 within 10 m. User
 * mode uses a limit of 15, torque 80 and braking 60. CGAccident pauses the car through IsRunnable
 * and AheadPlayer, and ResetMe sends it to a spawn facing yaw 90.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CarGreen : MonoBehaviour
{
    public float speed;
    /// <summary>
    /// These limits are overwritten in Update for whichever mode is active, so the starting values
    /// last only until a driver runs.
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
    /// This is the index of the waypoint being steered toward. It wraps to 0 after the last one.
    /// </summary>
    public int curentObj;
    /// <summary>
    /// When false the computer driver is skipped, leaving in place whatever torque CGAccident
    /// wrote.
    /// </summary>
    public bool IsRunnable;
    public bool IsDriveUser;
    public bool IsAccelator;
    public bool IsBreak;
    /// <summary>
    /// True while a Player-tagged collider is in the trigger, and it blocks ResetMe.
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
        // Below y = -6.9 the car is lifted to -6.631 and set upright. This also faces it along
        // world forward (yaw 0).
        if (transform.position.y < -6.9f)
        {
            transform.position = new Vector3(transform.position.x, -6.631f, transform.position.z);
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        if (transform.position.y < -6.9f)
        {
            transform.position = new Vector3(transform.position.x, -6.631f, transform.position.z);
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        // The motion is applied per frame. At 60 fps the 0.5 s window gives about 30 steps, 240
        // degrees per axis and 4.5 units of rise.
        if (CarInAir)
        {
            transform.Rotate(8f, 8f, 8f);
            transform.position = new Vector3(transform.position.x + 0.05f, transform.position.y + 0.15f, transform.position.z + 0.05f);
        }

        if (!IsDriveUser)
        {
            if (IsRunnable)
            {
                // GetSteer replaces topSpeed with 4 or 10 right after this, so it must run before
                // DriveByAI.
                topSpeed = 10f;
                maxTroque = 15f;
                decellarationSpeed = 20f;
                GetSteer();
                DriveByAI();
            }
        }
        else if (IsDriveUser)
        {
            topSpeed = 15f;
            maxTroque = 80f;
            decellarationSpeed = 60.0f;

            DriveByUser();
            MapHandle.MeDrive = true;
        }

    }

    public void InAirAnim()
    {
        CarInAir = true;
        // Calling again while airborne starts another timer, and the earliest timer to end clears
        // the flag.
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
        // The waypoint is measured at the car's own height in local space, so x is the sideways
        // offset. path must hold at least one waypoint.
        Vector3 RelativeVector = transform.InverseTransformPoint(path[curentObj].position.x, transform.position.y, path[curentObj].position.z);
        // x / magnitude is the sine of the bearing, scaled to at most 50 degrees either way.
        // Example: local (6, 0, 8) has magnitude 10, giving 50 × 0.6 = 30 degrees and, at 10 m,
        // topSpeed 4.
        float newSteer = (maxsteer * (RelativeVector.x / RelativeVector.magnitude));
        FrontLeftWheel.steerAngle = newSteer;
        FrontRightWheel.steerAngle = newSteer;

        if (RelativeVector.magnitude <= 2f)
        {
            curentObj++;
        }
        // The wrap makes the route a loop: with 5 waypoints, passing index 4 gives 5, which resets
        // to 0.
        if (curentObj >= path.Count)
        {
            curentObj = 0;
        }
        if (RelativeVector.magnitude <= 10f)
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
        // Rigidbody speed in m/s × 3.6 gives km/h. Example: 1 m/s gives 3.6, under the 4 limit
        // near a waypoint, so torque 15 is applied.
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
            // Over the limit, a small reverse torque plus rear braking pulls the speed back under
            // topSpeed.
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
        // This equals radius × rpm × 0.012, with the sign of the spin. Example: radius 0.5 and rpm
        // 2000 give 12, under the user limit of 15.
        speed = 6 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 30000;
        speed = Mathf.Round(speed);
        // Brake input is checked first and takes precedence over the accelerator.
        if (IsBreak || Input.GetKey("down"))
        {
            if (RearLeftWheel.rpm > 1)
            {
                RearLeftWheel.brakeTorque = 50;
                RearRightWheel.brakeTorque = 50;
                FrontLeftWheel.brakeTorque = 50;
                FrontRightWheel.brakeTorque = 50;
            }
            // Negative rpm makes speed negative, so reverse is capped by its size.
            if (Mathf.Abs(speed) <= topSpeed)
            {
                // Under the limit, brake input drives all four wheels backward with torque 80, so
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
                // Forward torque is 80 × GearMode in user mode, so a negative GearMode would push
                // backward.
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
            // With no input, all four wheels brake at 60, the user-mode decellarationSpeed.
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
        // Skipped while AheadPlayer is true. Otherwise the car goes to spawn, restarts at waypoint
        // 0 and goes back to the computer driver.
        if (AheadPlayer == false)
        {
            transform.position = new Vector3(13.936f, -6.582f, 24.348f);
            transform.rotation = Quaternion.Euler(0, 90.0f, 0);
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
                // An unmoving computer-driven car is reset. That includes one stopped by an ENEMY
                // trigger, while one stopped by the player is left alone through AheadPlayer.
                if (MyLastPosition == this.transform.position)
                {
                    ResetMe();
                }
            }
            // The sample is taken on every pass, even in user mode.
            MyLastPosition = this.transform.position;
        }
    }
}
