/*
 * Drives a wheel-collider vehicle around a looping chain of waypoints or from player input,
 * switched each frame by IsDriveUser. Start collects the waypoints under pathGroup and starts a
 * 10-second stall watchdog. Update then runs GetSteer followed by DriveByAI for the computer
 * driver, or DriveByUser with higher limits for the player. Torque is written straight into the
 * four WheelCollider fields, which the trigger scripts also write while they pause the driver
 * through IsRunnable. ResetMe puts the bus back at a fixed spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Bus : MonoBehaviour {
 public float speed;
 /// <summary>
 /// Update rewrites these three limits for whichever mode is running, so the starting values only
 /// hold until then.
 /// </summary>
 float maxTroque = 15.0f;
 float topSpeed = 10.0f;
 float decellarationSpeed = 20.0f;
 float maxsteer = 50.0f;
 public int GearMode = 1;
 Vector3 MyLastPosition;
 private float ResetTime = 10.0f;
 public Vector3 centerofMass1;
 public Rigidbody MyCarRB;
 public WheelCollider FrontLeftWheel;
 public WheelCollider FrontRightWheel;
 public WheelCollider RearLeftWheel;
 public WheelCollider RearRightWheel;
 List<Transform> path;
 public Transform pathGroup;
 public int curentObj;
 /// <summary>
 /// While this is false the computer driver is skipped, so the last torque written stays on the
 /// wheels, such as a trigger script's braking.
 /// </summary>
 public bool IsRunnable;
 public bool IsDriveUser;
 public bool IsAccelator;
 public bool IsBreak;
 public bool AheadPlayer;
 public float UserSteer;
 bool CarInAir;
 void Start () {
  MyCarRB.centerOfMass = centerofMass1;
  GetPath ();
  IsRunnable = true;
  IsDriveUser = false;
  AheadPlayer = false;
  IsBreak = false;
  MyLastPosition = transform.position;
  StartCoroutine ("AccidentCheck");
 }
 void Update () {
  // Below y = -6.9 the bus is lifted to -6.631 and set upright. This also turns it to face world
  // forward (yaw 0).
  if (transform.position.y < -6.9f) {
   transform.position = new Vector3 (transform.position.x, -6.631f, transform.position.z);
   transform.rotation = Quaternion.Euler (0, 0, 0);
  }
  // The motion is applied per frame. At 60 fps the 0.5 s window gives about 30 steps, 240 degrees
  // on each axis and 4.5 units of rise.
  if (CarInAir) {
   transform.Rotate (8f, 8f, 8f);
   transform.position = new Vector3 (transform.position.x + 0.05f, transform.position.y + 0.15f, transform.position.z + 0.05f);
  }
  if (!IsDriveUser) {
   if (IsRunnable) {
    // GetSteer replaces topSpeed with 4 or 10 in the same frame, so it must run before DriveByAI
    // for the limit to match the waypoint distance.
    topSpeed = 10f;
    maxTroque = 15f;
    decellarationSpeed = 20f;
    GetSteer ();
    DriveByAI ();
   }
  } else if (IsDriveUser) {
   topSpeed = 15.0f;
   maxTroque = 100f;
   decellarationSpeed = 60f;
   DriveByUser ();
   MapHandle.MeDrive = true;
  }
 }
 public void InAirAnim () {
  // Calling this again while airborne starts another timer, and the first timer to expire clears
  // the flag.
  CarInAir = true;
  StartCoroutine (CarInAirAnimStop ());
 }
 IEnumerator CarInAirAnimStop () {
  yield return new WaitForSeconds (0.5f);
  CarInAir = false;
 }
 void GetPath () {
  // GetComponentsInChildren includes pathGroup itself, which is left out of the waypoints.
  Transform[] pathTransform = pathGroup.GetComponentsInChildren<Transform> ();
  path = new List<Transform> ();
  for (int i = 0; i < pathTransform.Length; i++) {
   if (pathTransform[i] != pathGroup) {
    path.Add (pathTransform[i]);
   }
  }
 }
 void GetSteer () {
  Vector3 RelativeVector = transform.InverseTransformPoint (path[curentObj].position.x, transform.position.y, path[curentObj].position.z);
  // x / magnitude is the sine of the bearing, scaled to at most 50 degrees either way. The target
  // keeps the bus's own height, so only the horizontal offset counts. Example: local point (3, 0,
  // 4) gives 50 × 3/5 = 30 degrees and, being within 5 m, topSpeed 4.
  float newSteer = (maxsteer * (RelativeVector.x / RelativeVector.magnitude));
  FrontLeftWheel.steerAngle = newSteer;
  FrontRightWheel.steerAngle = newSteer;
  // A waypoint counts as reached within 1 m, and the bus slows to 4 within 5 m.
  if (RelativeVector.magnitude <= 1f) {
   curentObj++;
  }
  // The wrap makes the route a loop: with 3 waypoints, passing index 2 gives 3, which resets to 0.
  // path must hold at least one waypoint, since it is indexed above.
  if (curentObj >= path.Count) {
   curentObj = 0;
  }
  if (RelativeVector.magnitude <= 5f) {
   topSpeed = 4;
  } else {
   topSpeed = 10;
  }
 }
 void DriveByAI () {
  // m/s × 3.6 gives km/h. Example: 2.5 m/s gives 9, which is under the limit of 10, so the rear
  // wheels get drive torque.
  speed = GetComponent<Rigidbody> ().velocity.magnitude * 3.6f;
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
 void DriveByUser () {
  FrontLeftWheel.steerAngle = UserSteer;
  FrontRightWheel.steerAngle = UserSteer;
  // This equals radius × rpm × 0.012 and carries the sign of the spin. Example: radius 0.5 and rpm
  // 500 give 3, below the user limit of 15.
  speed = 6 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 30000;
  speed = Mathf.Round (speed);
  // Brake input is tested first, so it wins when both keys are held.
  if (IsBreak || Input.GetKey ("down")) {
   if (RearLeftWheel.rpm > 1) {
    RearLeftWheel.brakeTorque = 50;
    RearRightWheel.brakeTorque = 50;
    FrontLeftWheel.brakeTorque = 50;
    FrontRightWheel.brakeTorque = 50;
   }
   // Negative rpm makes speed negative, so the limit is taken on its size in both directions.
   if (Mathf.Abs (speed) <= topSpeed) {
    // Within the limit, brake input drives all four wheels backward, so holding it stops the bus
    // and then reverses it.
    FrontLeftWheel.motorTorque = (maxTroque * -1);
    FrontRightWheel.motorTorque = (maxTroque * -1);
    RearLeftWheel.motorTorque = (maxTroque * -1);
    RearRightWheel.motorTorque = (maxTroque * -1);
    RearLeftWheel.brakeTorque = 0;
    RearRightWheel.brakeTorque = 0;
    FrontLeftWheel.brakeTorque = 0;
    FrontRightWheel.brakeTorque = 0;
   } else {
    FrontLeftWheel.motorTorque = 0;
    FrontRightWheel.motorTorque = 0;
    RearLeftWheel.motorTorque = 0;
    RearRightWheel.motorTorque = 0;
    RearLeftWheel.brakeTorque = decellarationSpeed;
    RearRightWheel.brakeTorque = decellarationSpeed;
    FrontLeftWheel.brakeTorque = decellarationSpeed;
    FrontRightWheel.brakeTorque = decellarationSpeed;
   }
  } else if (IsAccelator || Input.GetKey ("up")) {
   if (RearLeftWheel.rpm < -1) {
    RearLeftWheel.brakeTorque = 50;
    RearRightWheel.brakeTorque = 50;
    FrontLeftWheel.brakeTorque = 50;
    FrontRightWheel.brakeTorque = 50;
   }
   if (Mathf.Abs (speed) <= topSpeed) {
    // Forward torque is 100 × GearMode in user mode, so a negative GearMode would push backward.
    FrontLeftWheel.motorTorque = (maxTroque * GearMode);
    FrontRightWheel.motorTorque = (maxTroque * GearMode);
    RearLeftWheel.motorTorque = (maxTroque * GearMode);
    RearRightWheel.motorTorque = (maxTroque * GearMode);
    RearLeftWheel.brakeTorque = 0;
    RearRightWheel.brakeTorque = 0;
    FrontLeftWheel.brakeTorque = 0;
    FrontRightWheel.brakeTorque = 0;
   } else {
    RearLeftWheel.motorTorque = 0;
    RearRightWheel.motorTorque = 0;
    FrontLeftWheel.motorTorque = 0;
    FrontRightWheel.motorTorque = 0;
    RearLeftWheel.brakeTorque = decellarationSpeed;
    RearRightWheel.brakeTorque = decellarationSpeed;
    FrontLeftWheel.brakeTorque = decellarationSpeed;
    FrontRightWheel.brakeTorque = decellarationSpeed;
   }
  } else {
   // With no input, all four wheels brake at decellarationSpeed, which is 60 in user mode.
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
 public void ResetMe () {
  // Nothing happens while AheadPlayer is set. Otherwise the bus goes to its spawn pose, restarts
  // at waypoint 0 and returns to the computer driver.
  if (!AheadPlayer) {
   transform.position = new Vector3 (21.16f, -6.44f, 54.23f);
   transform.rotation = Quaternion.Euler (0, 270, 0);
   curentObj = 0;
   IsDriveUser = false;
   IsRunnable = true;
  }
 }
 IEnumerator AccidentCheck () {
  while (true) {
   yield return new WaitForSeconds (ResetTime);
   if (IsDriveUser == false) {
    // A computer-driven bus that has not moved since the last sample is reset. That covers one
    // held by an ENEMY trigger but not one held by the player, because ResetMe checks AheadPlayer.
    if (MyLastPosition == this.transform.position) {
     ResetMe ();
    }
   }
   MyLastPosition = this.transform.position;
  }
 }
}
