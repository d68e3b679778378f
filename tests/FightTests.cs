/*
 * Checks combat between the hero and the pedestrians, police, zombies and helicopters. It covers
 * the damage each blow or bullet does, what each character does when hit (running off, fighting
 * back, dying, dropping money) and the player's revive and loss screens. Each test loads level 3,
 * 16 or 19 through `Play.Level` and drives the fight with trigger, collide, stay and leave
 * commands. `Hand` gives the path to an attacker's right hand, which lets a test land that fist on
 * the player.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests {
	/// <summary>
	/// Appended to a character's name, this gives the collider whose trigger hits the player.
	/// </summary>
	const string Hand = "/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand";

	[Fact]
	public void KicksAndPunchesHurtEachKindAndKillAtZero () {
		Play.Level (3);
		GirlFightControl girl = Play.Get<GirlFightControl> ("Girl_1");
		Play.Run ("trigger MainPlayer/LeftFoot Girl_1");
		// One kick leaves the girl at 80 health, shows her health canvas and plays the hit sound.
		Assert.Equal (80f, girl.GirlHealth);
		Assert.True (Play.Get<Canvas> ("Girl_1/canvas").enabled);
		Assert.True (Play.Get<AudioSource> ("ForSound/GirlHit").isPlaying);
		Play.Run ("wait 0.6");
		// About 0.6 seconds after the hit, she runs at 0.9. Five seconds later her health canvas
		// is hidden again.
		Assert.Equal (0.9f, girl.GetComponent<WanderGirl> ().speed);
		Assert.Equal ("run", girl.GetComponent<Animation> ().clip);
		Play.Run ("wait 5");
		Assert.False (Play.Get<Canvas> ("Girl_1/canvas").enabled);
		Play.Run ("trigger MainPlayer/Hands Police_1", "trigger MainPlayer/LeftFoot Zombie_1");
		// A punch leaves the officer at 95, and a kick leaves the zombie at 96.
		Assert.Equal (95f, Play.Get<PoliceFightControl> ("Police_1").policehealth);
		Assert.Equal (96f, Play.Get<ZombieFightControl> ("Zombie_1").ZombieHealth);
		// Both victims start low, so each blow kills. The kill count rises to 2 as a result.
		Play.Run ("set Zombie_1 ZombieFightControl.ZombieHealth 4", "trigger MainPlayer/Hands Zombie_1", "set Police_1 PoliceFightControl.policehealth 8", "trigger MainPlayer/LeftFoot Police_1");
		Assert.Equal (2f, GameHandle.KILL_TARGET);
		Assert.Null (Play.Get<SphereCollider> ("Zombie_1/ZombieTrigger"));
		// The officer is removed at once and leaves money behind. The zombie loses only its
		// trigger at first, and its object is gone 2 seconds later.
		Assert.Null (Play.Find ("Police_1"));
		Assert.NotNull (Play.Find ("Money(Clone)"));
		Play.Run ("wait 2");
		Assert.Null (Play.Find ("Zombie_1"));
	}

	[Fact]
	public void AHitMaleRunsFor20sWhateverBefallsAnother () {
		Play.Level (3);
		WanderMale first = Play.Get<WanderMale> ("Male_1"), second = Play.Get<WanderMale> ("GreenMale_1");
		// Male_1 is hit at t = 0 and GreenMale_1 at t = 1, with the check at t = 21. The first has
		// calmed down after 20 seconds, and the second is still running.
		Play.Run ("trigger MainPlayer/LeftFoot Male_1", "wait 1", "trigger MainPlayer/LeftFoot GreenMale_1", "wait 20");
		Assert.True (first.speed == 0.4f && first.GetComponent<Animation> ().clip == "walk");
		Assert.True (second.speed == 0.9f && second.GetComponent<Animation> ().clip == "run");
		// Male_1 is hit again at t = 22 and checked at t = 42.6, which is 20.6 seconds later.
		// Hitting GreenMale_1 in between must not extend Male_1's run.
		Play.Run ("wait 1", "trigger MainPlayer/Hands Male_1", "set GreenMale_1 MaleFightControl.MaleHealth 10", "wait 1", "trigger MainPlayer/Hands GreenMale_1", "wait 19.6");
		Assert.True (first.speed == 0.4f && first.GetComponent<Animation> ().clip == "walk");
	}

	[Fact]
	public void PedestriansAreHurtByADrivenCarAndFightBackOrFlee () {
		Play.Level (3);
		Play.Run ("trigger MainPlayer Car_Yellow_1/DriveTrigger", "click MainPlayer Hero.CarTakeClick", "collide Car_Yellow_1 Male_1", "collide Car_Yellow_1 Police_1");
		// Being hit by the driven car leaves the male at 90 and the officer at 92.
		Assert.Equal (90f, Play.Get<MaleFightControl> ("Male_1").MaleHealth);
		Assert.Equal (92f, Play.Get<PoliceFightControl> ("Police_1").policehealth);
		Assert.Equal ("death", Play.Get<Animation> ("Police_1").clip);
		Play.Run ("click MainPlayer Hero.HeroTakeClick");
		PlayerDamage player = Play.Get<PlayerDamage> ("MainPlayer");
		Play.Run ("trigger Zombie_1" + Hand + " MainPlayer");
		// A zombie's fist on the player leaves 96 health.
		Assert.Equal (96f, player.health);
		Collider fist = Play.Get<Collider> ("GreenMale_1" + Hand);
		Play.Run ("trigger MainPlayer GreenMale_1", "set GreenMale_1 GreenMaleFightControl.ratio 8", "stay MainPlayer GreenMale_1");
		// With a roll of 8, the green male fights: his fist collider is on and his wandering
		// stops.
		Assert.True (fist.enabled);
		Assert.False (Play.Get<WanderMale> ("GreenMale_1").enabled);
		Play.Run ("set GreenMale_1 GreenMaleFightControl.ratio 5", "stay MainPlayer GreenMale_1");
		Assert.False (fist.enabled);
		// With a roll of 5 he flees instead, running at speed 1 with his fist off.
		Assert.Equal (1f, Play.Get<WanderMale> ("GreenMale_1").speed);
		Assert.Equal ("run", Play.Get<Animation> ("GreenMale_1").clip);
		// The hand's roll decides between a punch (1) and a knockdown (5).
		Play.Run ("set GreenMale_1 GreenMaleFightControl.ratio 8", "stay MainPlayer GreenMale_1", "trigger GreenMale_1" + Hand + " MainPlayer");
		// The player starts from the 96 left by the zombie, so the expected health is 96 - 1 = 95
		// or 96 - 5 = 91.
		Assert.Contains (player.health, new[] { 95f, 91f });
	}

	[Fact]
	public void TheFightingMalesTopRollPunches () {
		Play.Level (3);
		GreenMaleFightControl male = Play.Get<GreenMaleFightControl> ("GreenMale_1");
		Play.Run ("trigger MainPlayer GreenMale_1");
		// Each new entry into his trigger rolls again. The loop gives up after 200 tries, and the
		// assertion after it then fails.
		for (int i = 0; i < 200 && male.ratio != 9; i++) {
			Play.Run ("leave MainPlayer GreenMale_1", "trigger MainPlayer GreenMale_1");
		}
		Assert.Equal (9, male.ratio);
		// After a roll of 9 and 3.1 seconds in contact, he plays the punching clip.
		Play.Run ("stay MainPlayer GreenMale_1", "wait 3.1");
		Assert.Equal ("punching", Play.Get<Animation> ("GreenMale_1").clip);
	}

	[Fact]
	public void PolicePunchInContactAndShootInRange () {
		Play.Level (3);
		Animation police = Play.Get<Animation> ("Police_1");
		// In contact, the officer punches and his shoot trigger is off, while the player plays the
		// clip for taking a punch.
		Play.Run ("collide Police_1 MainPlayer", "trigger MainPlayer/Foot Police_1");
		Assert.Equal ("cross_punch", police.clip);
		Assert.False (Play.Get<Collider> ("Police_1/shootTrigger").enabled);
		Assert.Equal ("receive_punch", Play.Get<Animation> ("MainPlayer/Foot").clip);
		Play.Run ("set MainPlayer Transform.eulerAngles 0,90,0", "leave Police_1 MainPlayer");
		// When contact ends, the officer goes back to wandering with his shoot trigger on. His yaw
		// becomes the player's 90.
		Assert.True (Play.Get<Collider> ("Police_1/shootTrigger").enabled && Play.Get<Wander> ("Police_1").enabled);
		Assert.Equal (90f, police.transform.eulerAngles.y, 1);
		Play.Run ("trigger Police_1/shootTrigger MainPlayer", "stay Police_1/shootTrigger MainPlayer");
		Assert.Equal ("shooting", police.clip);
		Assert.True (Play.Find ("Police_1/shootTrigger/gun").activeSelf);
		// Inside the shoot trigger he stands still, shows the gun and spawns a bullet. The pistol
		// sound plays by 1.3 seconds.
		Assert.False (Play.Get<Wander> ("Police_1").enabled);
		Assert.NotNull (GameObject.Find ("EnemyBullet(Clone)"));
		Play.Run ("wait 1.3");
		Assert.True (Play.Get<AudioSource> ("ForSound/PistolSound").isPlaying);
		// The trigger turns with its officer in the engine; he leaves upright at its yaw.
		Play.Run ("set Police_1/shootTrigger Transform.eulerAngles 0,45,0", "leave Police_1/shootTrigger MainPlayer");
		Assert.Equal (45f, police.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void EnemyBulletsCostHealthAndAFallPlaysMidway () {
		Play.Level (3);
		PlayerDamage player = Play.Get<PlayerDamage> ("MainPlayer");
		Play.Run ("trigger Police_1/shootTrigger MainPlayer", "stay Police_1/shootTrigger MainPlayer", "collide MainPlayer EnemyBullet(Clone)");
		// An enemy bullet costs 4 health and is destroyed on the hit.
		Assert.Equal (96f, player.health);
		Assert.Null (GameObject.Find ("EnemyBullet(Clone)"));
		Play.Run ("set MainPlayer PlayerDamage.health 52", "collide MainPlayer PlayerBullet");
		// Going from 52 to 47 crosses 50, and that crossing plays the fall clip. Two seconds later
		// the getting-up clip plays.
		Assert.Equal (47f, player.health);
		Assert.Equal ("fall", Play.Get<Animation> ("MainPlayer").clip);
		Play.Run ("wait 2");
		Assert.Equal ("getting_up", Play.Get<Animation> ("MainPlayer").clip);
	}

	[Fact]
	public void LowHealthOffersAReviveThenTheLossScreen () {
		Play.Level (3);
		PlayerDamage player = Play.Get<PlayerDamage> ("MainPlayer");
		Play.Run ("set MainPlayer PlayerDamage.health 7", "collide MainPlayer PlayerBullet");
		// A bullet at 7 health leaves 0, pauses the game and offers the revive canvas before the
		// loss screen.
		Assert.Equal (0f, player.health);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (player.HealthCanvas.enabled && !player.YouLossCanvas.enabled);
		Assert.False (player.pauseBT.interactable);
		Play.Run ("click MainPlayer PlayerDamage.FullVideo");
		// `Play.Start` points the connection check at a port where nothing listens. Asking for the
		// video therefore shows the no-internet canvas.
		Assert.True (player.Internetcanvas.enabled && player.HealthCanvas.enabled);
		Assert.False (player.HealthYesBT.interactable);
		Play.Run ("wait 4.1");
		// The buttons unlock after 4.1 seconds while the time scale stays at 0, so this wait runs
		// on real time.
		Assert.True (player.HealthYesBT.interactable && player.HealthNoBT.interactable);
		Assert.Equal (0f, Time.timeScale);
		Play.Run ("click MainPlayer PlayerDamage.InternetOkBT", "click MainPlayer PlayerDamage.FreeCoinsBT", "click MainPlayer PlayerDamage.NoBT");
		Assert.False (player.Internetcanvas.enabled);
		Assert.False (player.freecoinsBT.interactable);
		// Declining the revive shows the loss screen and asks for an interstitial ad.
		Assert.True (player.YouLossCanvas.enabled);
		Assert.True (Play.Said ("ad asked for: interstitial"));
		Play.Run ("collide MainPlayer PlayerBullet");
		// Any further bullet at 0 health plays the death clip and turns off the player's collider.
		Assert.True (player.YouLossCanvas.enabled && !player.HealthCanvas.enabled);
		Assert.Equal ("death", Play.Get<Animation> ("MainPlayer").clip);
		Assert.False (Play.Get<CapsuleCollider> ("MainPlayer").enabled);
		Play.Run ("click MainPlayer PlayerDamage.RateUs");
		Assert.True (Play.Said ("URL opened: "));
		// Rate Us opens a link and sets the time scale back to 1.
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void HelicoptersPatrolThenHoverAndFireNearThePlayer () {
		Play.Level (16);
		Transform heli = Play.Find ("HeliCopter_1").transform, rotor = Play.Find ("HeliCopter_1/Fan").transform;
		Vector3 start = heli.position;
		Play.Run ("wait 1");
		// While patrolling, the helicopter covers 3 units in one second.
		Assert.Equal (3f, (heli.position - start).magnitude, 1);
		// The first waypoint is 30 ahead; the path's group at the origin is none.
		Assert.True (heli.position.z > start.z);
		Assert.NotEqual (0f, rotor.eulerAngles.y);
		Play.Run ("set HeliCopter_1 Transform.position 5,-4,5", "wait 1");
		// Close to the player it hovers in place, fires bullets and plays its shooting sound.
		Assert.True (heli.position == new Vector3 (5, -4, 5));
		Assert.NotNull (GameObject.Find ("EnemyBullet(Clone)"));
		Assert.True (Play.Get<AudioSource> ("ForSound/helicopterShoot").isPlaying);
		Play.Run ("set HeliCopter_1 Transform.position 50,10,50", "wait 1");
		// Far from the player it patrols again, moving 3 units in one second.
		Assert.Equal (3f, (heli.position - new Vector3 (50, 10, 50)).magnitude, 1);
		Play.Run ("trigger MainPlayer HeliCopter_1/SoundZone");
		Assert.True (Play.Get<AudioSource> ("ForSound/helicopterclip").isPlaying);
		Play.Run ("leave MainPlayer HeliCopter_1/SoundZone");
		// The rotor sound plays only while the player is inside the sound zone.
		Assert.False (Play.Get<AudioSource> ("ForSound/helicopterclip").isPlaying);
	}

	[Fact]
	public void HelicoptersFireAtTheRiddenSpotBike () {
		Play.Level (16);
		Transform heli = Play.Find ("HeliCopter_1").transform;
		Play.Run ("trigger MainPlayer Spot_Bike_1/DriveTrigger", "click MainPlayer Hero.CarTakeClick", "set Spot_Bike_1 Transform.position 60,-6.631,60",
			"set HeliCopter_1 Transform.position 62,-4,62", "wait 1");
		// The bike's rider is the target: the helicopter hovers near the ridden bike and fires at
		// it.
		Assert.True (heli.position == new Vector3 (62, -4, 62));
		Assert.NotNull (GameObject.Find ("EnemyBullet(Clone)"));
	}

	[Fact]
	public void PlayerBulletsCountDownAndHealthStaysWithinItsBounds () {
		Play.Level (19);
		Play.Run ("collide EnemyTarget PlayerBullet");
		// One player bullet lowers the target's counter to 49, and the bullet object is removed.
		Assert.Equal ("49", Play.Get<Text> ("EnemyTarget/Enemytext").text);
		Assert.Null (GameObject.Find ("PlayerBullet"));
		MaleHealthControl extra = Play.Get<MaleHealthControl> ("ExtraMale(Clone)");
		Play.Run ("click ExtraMale(Clone) MaleHealthControl.MaleTakeDamage 150");
		// Damage of 150 clamps health and the health bar at 0. Damage of -150 heals and clamps
		// health at 100.
		Assert.Equal (0f, extra.MaleHealth);
		Assert.Equal (0f, extra.maleHealthBar.size);
		Play.Run ("click ExtraMale(Clone) MaleHealthControl.MaleTakeDamage -150");
		Assert.Equal (100f, extra.MaleHealth);
	}
}
