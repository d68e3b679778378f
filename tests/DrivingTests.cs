/*
 * Drives the game through scripted input for walking, vehicle entry, driving and exit, the
 * 30-second reset of vehicles that are left, traffic waypoint steering and the minimap. Each test
 * begins with `Play.Level`, which restarts from the menu, so no state carries over between tests.
 * The tests then queue commands with `Play.Run` and read components back through `Play.Find` and
 * `Play.Get`. `Field` reads public fields that only some vehicle classes declare, so one loop can
 * check all vehicles.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests {
	/// <summary>
	/// Index 0 is the hero, so the loop in `EachVehicleIsEnteredDrivenAndLeft` starts at 1, and
	/// index i matches the minimap arrow `ArowObject` + i.
	/// </summary>
	static readonly string[] Vehicles = { "MainPlayer", "FIRE_TRUCK_1", "Car_Yellow_1", "AMBULANCE_1", "POLICE_CAR_1", "Taxi_1", "Car_Blue_1", "Car_Green_1", "SchoolBus_1", "Tank", "Bike", "Spot_Bike_1" };

	/// <summary>
	/// Gets the first `MonoBehaviour` on the vehicle and reads a public field by reflection. It
	/// returns null when that component's type has no such field. The gear check relies on this
	/// null for the vehicles that have no gear.
	/// </summary>
	static object Field (string vehicle, string name) {
		MonoBehaviour car = Play.Get<MonoBehaviour> (vehicle);
		System.Reflection.FieldInfo f = car.GetType ().GetField (name);
		return f == null ? null : f.GetValue (car);
	}

	[Fact]
	public void HeroTurnsAndRunsOnTheArrowKeysAndADragTurnsTheView () {
		Play.Level (1);
		Transform hero = Play.Find ("MainPlayer").transform;
		Play.Run ("key up press", "wait 1", "key up release");
		// Expects the hero to have moved 31/30 units along z after the up key is held for one
		// second.
		Assert.Equal (31f / 30, hero.position.z, 3);
		Play.Run ("key left press", "wait 0.5", "key left release");
		// Holding left for half a second takes the yaw from 0 to 344, a turn of 16 degrees to the
		// left.
		Assert.Equal (344f, hero.eulerAngles.y, 1);
		Play.Run ("touch 640 100 10 0");
		// This touch drag raises the yaw by 10 degrees, from 344 to 354.
		Assert.Equal (354f, hero.eulerAngles.y, 1);
		Play.Run ("touch 100 600 10 0", "touch 1200 700 10 0");
		// These two touches leave the yaw at 354, so they must not turn the hero.
		Assert.Equal (354f, hero.eulerAngles.y, 1);
	}

	[Fact]
	public void EachVehicleIsEnteredDrivenAndLeft () {
		Play.Level (26);
		// The two images are fetched once and checked on every pass, so each pass must leave them
		// in their on-foot state for the next vehicle.
		RawImage drive = Play.Get<RawImage> ("HeroUI/BT_Car_Drive"), accelerate = Play.Get<RawImage> ("HeroUI/accelrate");
		WheelCollider wheel;
		for (int i = 1; i < Vehicles.Length; i++) {
			string name = Vehicles [i];
			// Every pass starts on foot, because the previous pass ended with `HeroTakeClick` and
			// a check that the hero is active again.
			Play.Run ("trigger MainPlayer " + name + "/DriveTrigger");
			Assert.True (drive.enabled, name);
			Play.Run ("click MainPlayer Hero.CarTakeClick", "click MainPlayer Hero.ChangeGear", "click MainPlayer Hero.RunClickDown");
			Assert.True ((bool)Field (name, "IsDriveUser"), name);
			Assert.True (accelerate.enabled && MapHandle.MeDrive, name);
			// Entering vehicle i shows the arrow with the same index.
			Assert.True (Play.Find ("ArowObject" + i).activeSelf, name);
			wheel = Play.Get<WheelCollider> (name + "/RearLeftWheel");
			// At least one of the three engine clips must be playing; the test does not require a
			// particular one.
			Assert.True (new[] { "Car", "Truck", "Bike" }.Any (e => Play.Get<AudioSource> ("ForSound/" + e + "EngineClip").isPlaying), name);
			// The seven cars take the reverse gear; the fire truck, tank and bikes drive on.
			Assert.Equal (i >= 2 && i <= 8 ? (object)(-1) : null, Field (name, "GearMode"));
			// Multiplying by -1 in reverse gear turns the check into "torque points in the gear's
			// direction". For example, -200 in reverse gives 200 > 0.
			Assert.True (wheel.motorTorque * (i >= 2 && i <= 8 ? -1 : 1) > 0 && wheel.brakeTorque == 0, name);
			Play.Run ("click MainPlayer Hero.BreakOn");
			// With the brake on, the motor torque must be negative, whichever gear is in use.
			Assert.True (wheel.motorTorque < 0, name);
			Play.Run ("click MainPlayer Hero.BreakOff", "click MainPlayer Hero.RunClickUp");
			// Releasing both the brake and the run button leaves no motor torque and a positive
			// brake torque.
			Assert.True (wheel.motorTorque == 0 && wheel.brakeTorque > 0, name);
			Assert.False (Play.Get<AudioSource> ("ForSound/CarEngineClip").isPlaying, name);
			Play.Run ("click MainPlayer Hero.HeroTakeClick");
			Assert.False ((bool)Field (name, "IsDriveUser"), name);
			Assert.True (Play.Find ("MainPlayer").activeSelf && !accelerate.enabled && !MapHandle.MeDrive, name);
			// On leaving, the hero stands 2 units beyond the vehicle along z.
			Assert.Equal (Play.Find (name).transform.position.z + 2, Play.Find ("MainPlayer").transform.position.z, 3);
		}
	}

	[Fact]
	public void EnteringAndLeavingACarAndABikeSwitchesControlsCamerasAndTheHero () {
		Play.Level (26);
		// Entering and then leaving the trigger must hide the drive button again and leave the
		// current-vehicle preference at 0.
		Play.Run ("trigger MainPlayer Car_Blue_1/DriveTrigger", "leave MainPlayer Car_Blue_1/DriveTrigger");
		Assert.False (Play.Get<RawImage> ("HeroUI/BT_Car_Drive").enabled);
		Assert.Equal (0, PlayerPrefs.GetInt ("VICECITY_CurentVehicle"));
		Transform car = Play.Find ("Car_Blue_1").transform, hero = Play.Find ("MainPlayer").transform, camera = Play.Find ("Main Camera").transform;
		Play.Run ("trigger MainPlayer Car_Blue_1/DriveTrigger", "click MainPlayer Hero.CarTakeClick");
		// The car's mass is 35000 while it is driven and goes back to 5000 once the hero gets out.
		Assert.Equal (35000f, Play.Get<Rigidbody> ("Car_Blue_1").mass);
		Assert.False (hero.gameObject.activeSelf);
		// While driving, the camera sits 3 above and 6 behind the car. After leaving, the same
		// offset applies to the hero, as checked further down.
		Assert.True (camera.position == car.position + new Vector3 (0, 3, -6));
		Assert.Equal (car.position.x, Play.Find ("MapCamera").transform.position.x);
		Play.Run ("click MainPlayer Hero.HeroTakeClick");
		Assert.Equal (5000f, Play.Get<Rigidbody> ("Car_Blue_1").mass);
		// The hero is placed at a fixed height of -6.8303, 2 units beyond the car along z.
		Assert.True (hero.position == new Vector3 (car.position.x, -6.8303f, car.position.z + 2));
		Assert.True (camera.position == hero.position + new Vector3 (0, 3, -6));
		Assert.Equal (0, PlayerPrefs.GetInt ("VICECITY_ChoosedVehicle"));

		BikeDrive bike = Play.Get<BikeDrive> ("Bike");
		Play.Run ("trigger MainPlayer Bike/DriveTrigger", "click MainPlayer Hero.CarTakeClick");
		Assert.True (Play.Find ("BikeHero").activeSelf);
		Assert.False (Play.Get<RawImage> ("HeroUI/SteerWheel").enabled);
		Assert.True (Play.Get<RawImage> ("HeroUI/leftBT").enabled && Play.Get<RawImage> ("HeroUI/RightBT").enabled);
		Play.Run ("click MapCamera MapHandle.LeftDriveDown", "wait 1");
		// Holding left for one second brings the steer to -31.
		Assert.Equal (-31f, bike.UserSteer);
		Play.Run ("click MapCamera MapHandle.RightDriveDown");
		// Pressing right changes the steer at once, from -31 to -30, with no wait.
		Assert.Equal (-30f, bike.UserSteer);
		Play.Run ("click MapCamera MapHandle.RightDriveUp");
		Assert.Equal (0f, bike.UserSteer);
		// The bike is moved after the hero gets off, so its return to a different spot shows that
		// the reset happened.
		Play.Run ("click MainPlayer Hero.HeroTakeClick", "set Bike Transform.position 20,-6.631,20", "wait 29");
		Assert.False (Play.Find ("BikeHero").activeSelf);
		// After 29 seconds the bike has not moved. After 30.1 seconds it stands at its own reset
		// point (8, -6.631, 8).
		Assert.Equal (20f, bike.transform.position.x);
		Play.Run ("wait 1.1");
		Assert.True (bike.transform.position == new Vector3 (8, -6.631f, 8));
	}

	[Fact]
	public void TheYellowCarIsDrivenAtItsWheelSpeed () {
		Play.Level (1);
		WheelCollider wheel = Play.Get<WheelCollider> ("Car_Yellow_1/RearLeftWheel");
		Play.Run ("trigger MainPlayer Car_Yellow_1/DriveTrigger", "click MainPlayer Hero.CarTakeClick", "click MainPlayer Hero.RunClickDown",
			"set Car_Yellow_1/RearLeftWheel WheelCollider.rpm 300", "wait 0.04");
		Assert.Equal (2f, Play.Get<CarYellow> ("Car_Yellow_1").speed);
		Assert.True (wheel.motorTorque > 0 && wheel.brakeTorque == 0);
		// Braking while rolling backward at 12 is over the limit of 10: the wheels brake.
		Play.Run ("click MainPlayer Hero.BreakOn", "set Car_Yellow_1/RearLeftWheel WheelCollider.rpm -2000", "wait 0.04");
		Assert.True (wheel.motorTorque == 0 && wheel.brakeTorque == 20);
	}

	[Fact]
	public void ALevelFinishedInACarLeadsToTheNextOnFoot () {
		Play.Level (1);
		// Level 1 has a kill target of 2. Setting the target to 2 completes the level, and `wait
		// 2.1` outlasts the delay before the complete screen can be clicked.
		Play.Run ("trigger MainPlayer Car_Yellow_1/DriveTrigger", "click MainPlayer Hero.CarTakeClick", "set GameHandle GameHandle.KILL_TARGET 2", "wait 2.1",
			"click GameHandle GameHandle.NextLevelClick", "wait 0.1");
		// After moving on to the next level, the two vehicle preferences must add up to 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("VICECITY_ChoosedVehicle") + PlayerPrefs.GetInt ("VICECITY_CurentVehicle"));
		Assert.False (MapHandle.MeDrive);
		Play.Run ("click MainPlayer Hero.RunClickDown", "wait 1");
		// Running moves the hero forward, which shows the new level starts on foot with foot
		// controls.
		Assert.True (Play.Find ("MainPlayer").transform.position.z > 0.5f);
	}

	[Fact]
	public void AVehicleLeftIsResetAfter30sUnlessTakenAgain () {
		Play.Level (26);
		Transform bike = Play.Find ("Spot_Bike_1").transform;
		// The bike is left, taken again 10 seconds later, ridden for 25 seconds and left again.
		// The 30-second reset counts from the second time it was left, not the first.
		Play.Run ("trigger MainPlayer Spot_Bike_1/DriveTrigger", "click MainPlayer Hero.CarTakeClick", "set Spot_Bike_1 Transform.position 20,-6.631,20",
			"click MainPlayer Hero.HeroTakeClick", "wait 10", "trigger MainPlayer Spot_Bike_1/DriveTrigger", "click MainPlayer Hero.CarTakeClick",
			"click MainPlayer Hero.RunClickDown", "wait 25", "click MainPlayer Hero.RunClickUp", "click MainPlayer Hero.HeroTakeClick", "wait 29");
		Assert.True (bike.position == new Vector3 (20, -6.631f, 20));
		Play.Run ("wait 1.1");
		// Spot_Bike_1 has its own reset point at (-8, -6.631, 8), which is not the point used for
		// `Bike`.
		Assert.True (bike.position == new Vector3 (-8, -6.631f, 8));
	}

	[Fact]
	public void TrafficSteersForItsWaypointStopsForWhatIsAheadAndIsPutBack () {
		Play.Level (1);
		AmbulanceCar car = Play.Get<AmbulanceCar> ("AMBULANCE_1");
		// With a yaw of 90, the ambulance's front wheel steers -50 toward its waypoint, and the
		// rear wheels drive with a torque of 15.
		Play.Run ("set AMBULANCE_1 Transform.eulerAngles 0,90,0", "wait 0.04");
		Assert.Equal (-50f, car.FrontLeftWheel.steerAngle, 2);
		Assert.Equal (15f, car.RearLeftWheel.motorTorque);
		Play.Run ("set AMBULANCE_1 Rigidbody.velocity 10,0,0", "wait 0.04");
		// A velocity of 10 along x brings on a brake torque of 20.
		Assert.Equal (20f, car.RearLeftWheel.brakeTorque);
		Play.Run ("trigger AMBULANCE_1/Accident MainPlayer");
		// The player in the `Accident` trigger stops the car and applies a brake of 100. Leaving
		// the trigger restores both flags.
		Assert.True (!car.IsRunnable && car.AheadPlayer && car.RearLeftWheel.brakeTorque == 100);
		Play.Run ("leave AMBULANCE_1/Accident MainPlayer");
		Assert.True (car.IsRunnable && !car.AheadPlayer);
		Play.Run ("trigger AMBULANCE_1/Accident Car_Yellow_1");
		// Another car in the trigger also stops the ambulance.
		Assert.False (car.IsRunnable);
		Play.Run ("leave AMBULANCE_1/Accident Car_Yellow_1", "wait 10");
		// Ten seconds after the trigger is cleared, the ambulance is put back at a fixed spot.
		Assert.True (car.transform.position == new Vector3 (-33.37f, -6.5f, -4.41f));
		Play.Run ("set AMBULANCE_1 Transform.position 0,-8,0", "wait 0.04");
		// A car dropped below the road is lifted to y = -6.631 within one step.
		Assert.Equal (-6.631f, car.transform.position.y);
	}

	[Fact]
	public void TrafficLoopsOverItsWaypointsAndTheBusCountsOneWithinAMetre () {
		Play.Level (26);
		Bus bus = Play.Get<Bus> ("SchoolBus_1");
		// The ambulance and the police car start with waypoint index 4 and are moved to new
		// positions. After one step, both have wrapped around to index 1.
		Play.Run ("set Car_Yellow_1 CarYellow.IsRunnable true", "set AMBULANCE_1 AmbulanceCar.curentObj 4", "set AMBULANCE_1 Transform.position -8,-6.5,-20",
			"set POLICE_CAR_1 PoliceCar.curentObj 4", "set POLICE_CAR_1 Transform.position 10,-6.5,10", "wait 0.04");
		// A path's group stands where its car starts and is no waypoint: the first is 20 ahead.
		foreach (string name in new[] { "Car_Yellow_1", "Taxi_1", "Car_Blue_1", "Car_Green_1", "SchoolBus_1" }) {
			Assert.Equal (0, (int)Field (name, "curentObj"));
		}
		// Where index 0 is the group, the loop goes on from the last waypoint at index 1.
		Assert.Equal (1, Play.Get<AmbulanceCar> ("AMBULANCE_1").curentObj);
		Assert.Equal (1, Play.Get<PoliceCar> ("POLICE_CAR_1").curentObj);
		// The bus is placed near its next waypoint. After this wait it has counted that waypoint
		// and steers to the right.
		Play.Run ("set SchoolBus_1 Transform.position 21.46,-6.44,74.63", "wait 0.07");
		Assert.Equal (1, bus.curentObj);
		Assert.True (bus.FrontLeftWheel.steerAngle > 0);
	}

	[Fact]
	public void MinimapFollowsTheTargetAndDressesTheCharacter () {
		Play.Level (1, "TerroristChar");
		MapHandle map = Play.Get<MapHandle> ("MapCamera");
		Assert.True (map.main_Terrorist.activeSelf && map.Bike_Terrorist.activeSelf);
		Assert.False (map.main_PoliceCap.activeSelf || map.main_santa.activeSelf);
		// Choosing the terrorist in the menu shows the terrorist meshes, hides the police cap and
		// the santa mesh, and puts the terrorist texture on the character material.
		Assert.Same (map.Terroristchar, map.charactermaterial.mainTexture);
		// The rects are compared as printed text, so only the printed digits need to match.
		Assert.Equal (new Rect (0.825f, 0.73f, 0.175f, 0.26f).ToString (), map.MapCam.rect.ToString ());
		Play.Run ("key right press", "key up press", "wait 1", "key right release", "key up release");
		Transform hero = Play.Find ("MainPlayer").transform;
		// The map camera follows the hero's x position and yaw after the hero has moved and
		// turned.
		Assert.Equal (hero.position.x, map.transform.position.x);
		Assert.Equal (hero.eulerAngles.y, map.transform.eulerAngles.y, 1);
		// Out of twelve arrows, only the first is active on level 1.
		Assert.Equal (new[] { true }.Concat (Enumerable.Repeat (false, 11)), map.ArowObject.Select (a => a.activeSelf));
	}
}
