// The host's scenes: in place of the engine's scene files, each builder creates in code the objects
// that the scripts look up by name or path, with the scripts and the inspector fields they read.
// A blank Texture stands for art.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Bone chain from hips to right hand; Path builds it under a fighter so the hand's collider
	/// and scripts sit at its end, eight levels down.
	/// </summary>
	const string Hand = "Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand";

	/// <summary>
	/// Engine.LoadScene calls this through BuildScene after the old scene's unkept objects are
	/// removed; an unknown name prints a message and builds nothing. Splash, ChooseLevel,
	/// WeaponStore and Main get ForSound through Common(true); ChooseChar and Loading do not.
	/// </summary>
	public static void Build (string name) {
		switch (name) {
		case "Splash":
			Common (true);
			Wire (Make ("ChooseLevel").AddComponent<ChooseLevel> ());
			Wire (Make ("SplashHandle").AddComponent<SplashHandle> ());
			break;
		case "ChooseChar":
			Common (false);
			Make ("ChooseCharacter").AddComponent<ChooseCharacter> ();
			break;
		case "ChooseLevel":
			Common (true);
			// Every array Wire creates on ShopScene gets 30 entries; each Transform in StarsC then
			// gets children star1, star2 and star3, each with a RawImage.
			ShopScene levels = Wire (Make ("ShopScene").AddComponent<ShopScene> (), 30);
			foreach (Transform row in levels.StarsC) {
				for (int i = 1; i <= 3; i++) {
					Make ("star" + i, row).AddComponent<RawImage> ();
				}
			}
			break;
		case "Loading":
			Common (false);
			Make ("LoadingScreen").AddComponent<LoadingScreen> ();
			break;
		case "WeaponStore":
			Common (true);
			Wire (Make ("ShopManager").AddComponent<ShopManager> ());
			WeaponControlCanvas weapons = Wire (Make ("WeaponControlCanvas").AddComponent<WeaponControlCanvas> (), 5);
			// ammo and weapon are objects Wire just created; each needs an Animation of its own.
			weapons.ammo.AddComponent<Animation> ();
			weapons.weapon.AddComponent<Animation> ();
			break;
		case "Main":
			City ();
			break;
		default:
			Engine.Print ("no scene named " + name);
			break;
		}
	}

	/// <summary>
	/// "ForSound" with BGSound and all its sources, where the scene's code looks it up, and "Ads".
	/// </summary>
	static void Common (bool sound) {
		if (sound) {
			// BGSound's unset arrays get four entries each.
			Wire (Make ("ForSound").AddComponent<BGSound> (), 4);
		}
		Make ("Ads").AddComponent<GoogleMobileAdsDemoScript> ();
	}

	/// <summary>
	/// Order matters because Wire fills only fields still null: fields set before a Wire call, such
	/// as GameHandle's two extras or Hero's bike riders, are kept, and values read from a wired
	/// script, such as Timer's canvases or Hero's Joystick, exist only after its Wire call.
	/// </summary>
	static void City () {
		Common (true);
		// Prefab takes each out of the scene so Find skips it and it runs nothing; they come first
		// because later fields hold them.
		GameObject money = Prefab ("Money", null);
		GameObject bullet = Prefab ("EnemyBullet", "enemybullet");
		bullet.AddComponent<Rigidbody> ();

		GameHandle game = Make ("GameHandle").AddComponent<GameHandle> ();
		game.extramale = Prefab ("ExtraMale", null);
		game.extramale.AddComponent<WanderMale> ();
		game.extramale.AddComponent<Animation> ();
		// Wire puts the new objects under the prefab itself, since that is the script's transform;
		// the health is set to 100 after it.
		Wire (game.extramale.AddComponent<MaleHealthControl> ()).MaleHealth = 100;
		game.extragirl = Prefab ("ExtraGirl", null);
		game.extragirl.AddComponent<WanderGirl> ();
		game.extragirl.AddComponent<Animation> ();
		Wire (game, 3);
		Timer timer = Wire (Make ("Timer").AddComponent<Timer> ());
		GameObject gunChoice = Make ("changegun");
		Wire (gunChoice.AddComponent<changegun> (), 5);

		GameObject heroUI = Make ("HeroUI");
		Button[] buttons = new Button[4];
		string[] names = { "kick", "punch", "jump", "down" };
		// Order kick, punch, jump, down: indices 0 to 3 mean the same buttons for AnimButton, Hero
		// and MaleHandControl below.
		for (int i = 0; i < 4; i++) {
			buttons [i] = Make (names [i], heroUI.transform).AddComponent<Button> ();
		}
		AnimButton animButton = heroUI.AddComponent<AnimButton> ();
		animButton.kick = buttons [0];
		animButton.punch = buttons [1];

		GameObject player = Body ("MainPlayer", "Player", null, new Vector3 (0, -6.8303f, 0));
		player.AddComponent<CharacterController> ();
		Hero hero = player.AddComponent<Hero> ();
		hero.changeGun = gunChoice;
		hero.kick = buttons [0].gameObject.AddComponent<RawImage> ();
		hero.punch = buttons [1].gameObject.AddComponent<RawImage> ();
		hero.jump = buttons [2].gameObject.AddComponent<RawImage> ();
		hero.down = buttons [3].gameObject.AddComponent<RawImage> ();
		PlayerDamage damage = player.AddComponent<PlayerDamage> ();
		damage.health = 100;
		// Timer's canvases and pause button come from its Wire call above.
		damage.YouLossCanvas = timer.youlosscanvas;
		damage.Internetcanvas = timer.internetcanvas;
		damage.pauseBT = timer.PauseBT;
		// The objects Wire creates for PlayerDamage go under a separate object named PlayerDamage,
		// not under the player.
		Wire (damage, 0, Make ("PlayerDamage").transform);
		// Hands and feet are child objects with their own sphere colliders, so a contact can name
		// them apart from the player's capsule.
		GameObject hands = Make ("Hands", player.transform);
		hands.AddComponent<SphereCollider> ();
		hands.AddComponent<PlayerHandsControl> ().money = money;
		GameObject leftFoot = Make ("LeftFoot", player.transform);
		leftFoot.AddComponent<SphereCollider> ();
		leftFoot.AddComponent<PlayerLeftFootDamage> ().money = money;
		GameObject foot = Make ("Foot", player.transform);
		foot.AddComponent<SphereCollider> ();
		foot.AddComponent<Animation> ();
		foot.AddComponent<PlayerFootDamage> ();

		GameObject camera = Make ("Main Camera");
		camera.AddComponent<Camera> ();
		// CamHandle looks MainPlayer up by name in Start.
		camera.AddComponent<CamHandle> ();

		// Vehicle names match CamHandle's target list. The eight that drive along a path also get
		// an Accident trigger from Stop; Tank, Bike and Spot_Bike_1 have no path.
		FireTruck truck = Vehicle<FireTruck> ("FIRE_TRUCK_1", new Vector3 (-21.7f, -6.5f, 15.47f), true);
		truck.player = player.transform;
		Stop<FTAccident> (truck.gameObject);
		Stop<CYAccident> (Vehicle<CarYellow> ("Car_Yellow_1", new Vector3 (-31.6f, -6.435f, 21.03f), true).gameObject);
		Stop<ABAccident> (Vehicle<AmbulanceCar> ("AMBULANCE_1", new Vector3 (12, -6.5f, -20), true).gameObject);
		Stop<PCAccident> (Vehicle<PoliceCar> ("POLICE_CAR_1", new Vector3 (30, -6.5f, 10), true).gameObject);
		Stop<TXAccident> (Vehicle<Taxi> ("Taxi_1", new Vector3 (-48.682f, -6.578f, -28.543f), true).gameObject);
		Stop<CBAccident> (Vehicle<CarBlue> ("Car_Blue_1", new Vector3 (40, -6.5f, -40), true).gameObject);
		Stop<CGAccident> (Vehicle<CarGreen> ("Car_Green_1", new Vector3 (-40, -6.5f, 40), true).gameObject);
		Stop<BusAccident> (Vehicle<Bus> ("SchoolBus_1", new Vector3 (21.16f, -6.44f, 54.23f), true).gameObject);
		Vehicle<TankDrive> ("Tank", new Vector3 (60, -6.6f, 0), false);
		GameObject bike = Vehicle<BikeDrive> ("Bike", new Vector3 (8, -6.631f, 8), false).gameObject;
		GameObject spotBike = Vehicle<SpotBike> ("Spot_Bike_1", new Vector3 (-8, -6.631f, 8), false).gameObject;
		spotBike.AddComponent<Animation> ();
		hero.BikeHero = Make ("BikeHero", bike.transform);
		hero.SpotBikehero = Make ("SpotBikehero", spotBike.transform);
		// Wired after BikeHero and SpotBikehero are set, so they stay; Hero's other unset fields
		// get new objects under HeroUI.
		Wire (hero, 0, heroUI.transform);

		GameObject map = Make ("MapCamera");
		MapHandle minimap = map.AddComponent<MapHandle> ();
		minimap.MapCam = map.AddComponent<Camera> ();
		minimap.parentsize = Make ("MapFrame", map.transform).AddComponent<RectTransform> ();
		minimap.parentsize.rect = new Rect (0, 0, 186, 176);
		string[] looks = { "PoliceCap", "Terrorist", "santa" };
		foreach (string look in looks) {
			// For each look, one object under the player, the bike rider and the spot bike rider
			// goes into the matching minimap field, e.g. main_santa, Bike_santa and
			// spotbike_santa; the remaining arrays get 12 entries below.
			Set (minimap, "main_" + look, Make ("main_" + look, player.transform));
			Set (minimap, "Bike_" + look, Make ("Bike_" + look, hero.BikeHero.transform));
			Set (minimap, "spotbike_" + look, Make ("spotbike_" + look, hero.SpotBikehero.transform));
		}
		Wire (minimap, 12);

		// Both males share the MaleCharacter root: on the second call Walker finds it by the path
		// /MaleCharacter instead of making another.
		MaleFightControl male = Walker<MaleFightControl, WanderMale> ("MaleCharacter", "Male_1", "male", "canvas", new Vector3 (5, -6.8f, 12));
		male.money = money;
		MaleFightControl fighter = Walker<MaleFightControl, WanderMale> ("MaleCharacter", "GreenMale_1", "male", "canvas", new Vector3 (-6, -6.8f, -12));
		fighter.money = money;
		GreenMaleFightControl green = fighter.gameObject.AddComponent<GreenMaleFightControl> ();
		green.MaleHealth = 100;
		// The green fighter's health bar and canvas are the very ones Walker gave the
		// MaleFightControl on the same object.
		green.maleHealthBar = fighter.maleHealthBar;
		green.maleHealthcanvas = fighter.maleHealthcanvas;
		fighter.gameObject.AddComponent<SphereCollider> ();
		// The fist is Bind_RightHand, the end of the eight-level chain under the fighter.
		GameObject fist = Path (fighter.transform, Hand);
		fist.AddComponent<SphereCollider> ();
		fist.AddComponent<pizzaMaleFightControl> ();
		MaleHandControl punches = fist.AddComponent<MaleHandControl> ();
		punches.kickBT = buttons [0];
		punches.PunchBT = buttons [1];
		punches.jumpBT = buttons [2];
		punches.DownBT = buttons [3];
		// Hero.Joystick is already filled because Wire ran on hero above.
		punches.joystick = hero.Joystick;
		Walker<GirlFightControl, WanderGirl> ("GirlCharacter", "Girl_1", "girl", "canvas", new Vector3 (-10, -6.8f, 6));
		ZombieFightControl zombie = Walker<ZombieFightControl, WanderZombie> ("ZombieCharacter", "Zombie_1", "zombie", "canvas", new Vector3 (15, -6.8f, -8));
		Make ("ZombieTrigger", zombie.transform).AddComponent<SphereCollider> ();
		GameObject claw = Path (zombie.transform, Hand);
		claw.AddComponent<SphereCollider> ();
		claw.AddComponent<GivePunchDamage> ();
		PoliceFightControl police = Walker<PoliceFightControl, Wander> ("police", "Police_1", "police", "policecanvas", new Vector3 (20, -6.8f, 20));
		police.gameObject.AddComponent<police_carhealth> ();
		GameObject range = Make ("shootTrigger", police.transform);
		range.AddComponent<SphereCollider> ();
		PoliceShoot shoot = range.AddComponent<PoliceShoot> ();
		shoot.player = player;
		shoot.police = police.gameObject;
		shoot.gun = Make ("gun", range.transform);
		shoot.policeshooting = police.GetComponent<Animation> ();
		shoot.bullet = bullet;
		shoot.bulletPOS = shoot.gun.transform;

		// Both helicopters fire the same enemy bullet prefab.
		Helicopter ("HeliCopter_1", new Vector3 (100, 10, 100), bullet);
		Helicopter ("HeliCopter_2", new Vector3 (-100, 10, -100), bullet);

		GameObject target = Make ("EnemyTarget");
		target.AddComponent<CapsuleCollider> ();
		Wire (target.AddComponent<EnemyDamage> ());
		GameObject shot = Make ("PlayerBullet");
		shot.tag = "playerbullet";
		shot.AddComponent<SphereCollider> ();
		shot.AddComponent<Rigidbody> ();
	}

	/// <summary>
	/// A vehicle tagged ENEMY with its body, its four wheels, its path when it drives itself, and a
	/// child trigger to enter it by.
	/// </summary>
	static T Vehicle<T> (string name, Vector3 position, bool path) where T : MonoBehaviour, new() {
		// Body supplies the Rigidbody that MyCarRB receives. Set looks fields up by name, so T
		// needs public fields MyCarRB and the four wheel names, plus pathGroup when path is true;
		// without one, GetField gives null and Set throws.
		GameObject go = Body (name, "ENEMY", null, position);
		T car = go.AddComponent<T> ();
		Set (car, "MyCarRB", go.GetComponent<Rigidbody> ());
		foreach (string wheel in new[] { "FrontLeftWheel", "FrontRightWheel", "RearLeftWheel", "RearRightWheel" }) {
			Set (car, wheel, Make (wheel, go.transform).AddComponent<WheelCollider> ());
		}
		if (path) {
			GameObject group = Make (name + "_Path");
			group.transform.position = position;
			for (int i = 0; i < 4; i++) {
				// Four waypoints 20 units from the vehicle's start, a quarter turn apart at 0, 90,
				// 180 and 270 degrees about the vertical axis, named Waypoint0 to Waypoint3.
				Make ("Waypoint" + i, group.transform).transform.position = position + Quaternion.Euler (0, 90 * i, 0) * new Vector3 (0, 0, 20);
			}
			Set (car, "pathGroup", group.transform);
		}
		Make ("DriveTrigger", go.transform).AddComponent<CapsuleCollider> ();
		return car;
	}

	/// <summary>
	/// The trigger ahead of a car that stops it.
	/// </summary>
	static void Stop<T> (GameObject car) where T : MonoBehaviour, new() {
		GameObject stop = Make ("Accident", car.transform);
		stop.AddComponent<SphereCollider> ();
		stop.AddComponent<T> ();
	}

	/// <summary>
	/// A character under its root, with its fight script's health at 100 shown on its canvas, and
	/// its walk.
	/// </summary>
	static T Walker<T, W> (string root, string name, string tag, string canvas, Vector3 position) where T : MonoBehaviour, new() where W : Wander, new() {
		// The root is looked up first, so several walkers share one parent of that name; the
		// canvas child holds both the Canvas and the Scrollbar.
		GameObject parent = GameObject.Find ("/" + root) ?? Make (root);
		GameObject go = Body (name, tag, parent.transform, position);
		go.AddComponent<W> ();
		T fight = go.AddComponent<T> ();
		GameObject bar = Make (canvas, go.transform);
		Canvas shown = bar.AddComponent<Canvas> ();
		Scrollbar health = bar.AddComponent<Scrollbar> ();
		// Every public float field of the fight script is set to 100, not only its health, and
		// every Canvas or Scrollbar field gets this walker's canvas or bar; for GirlFightControl
		// that gives GirlHealth 100 and girlHealthBar the bar.
		foreach (FieldInfo f in typeof(T).GetFields ()) {
			if (f.FieldType == typeof(float)) {
				f.SetValue (fight, 100f);
			} else if (f.FieldType == typeof(Canvas)) {
				f.SetValue (fight, shown);
			} else if (f.FieldType == typeof(Scrollbar)) {
				f.SetValue (fight, health);
			}
		}
		return fight;
	}

	static void Helicopter (string name, Vector3 position, GameObject bullet) {
		GameObject go = Make (name);
		go.transform.position = position;
		Helicopter heli = go.AddComponent<Helicopter> ();
		GameObject group = Make (name + "_Path");
		for (int i = 0; i < 4; i++) {
			Make ("Waypoint" + i, group.transform).transform.position = position + Quaternion.Euler (0, 90 * i, 0) * new Vector3 (0, 0, 30);
		}
		heli.HeliPathGroup = group.transform;
		heli.BuletPref = bullet;
		heli.BuletPos = Make ("BuletPos", go.transform).transform;
		Make ("Fan", go.transform).AddComponent<HeliFan> ();
		Make ("FanBack", go.transform).AddComponent<HeliFanBack> ();
		GameObject zone = Make ("SoundZone", go.transform);
		zone.AddComponent<SphereCollider> ();
		zone.AddComponent<ForHeliSound> ();
	}

	/// <summary>
	/// A body that contacts reach: an Animation, a capsule collider and a Rigidbody.
	/// </summary>
	static GameObject Body (string name, string tag, Transform parent, Vector3 position) {
		GameObject go = Make (name, parent);
		go.tag = tag;
		go.transform.position = position;
		go.AddComponent<Animation> ();
		go.AddComponent<CapsuleCollider> ();
		go.AddComponent<Rigidbody> ();
		return go;
	}

	static GameObject Make (string name, Transform parent = null) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		return go;
	}

	static GameObject Prefab (string name, string tag) {
		// A null tag keeps the new object's default tag; every prefab gets a sphere collider.
		GameObject go = Engine.Prefab (new GameObject (name));
		go.tag = tag ?? go.tag;
		go.AddComponent<SphereCollider> ();
		return go;
	}

	/// <summary>
	/// Each part becomes a child of the one before: the Hand path gives eight nested objects and
	/// returns Bind_RightHand.
	/// </summary>
	static GameObject Path (Transform from, string path) {
		foreach (string part in path.Split ('/')) {
			from = Make (part, from).transform;
		}
		return from.gameObject;
	}

	/// <summary>
	/// Public field by exact name; the value's type must fit the field.
	/// </summary>
	static void Set (object script, string field, object value) {
		script.GetType ().GetField (field).SetValue (script, value);
	}

	/// <summary>
	/// Gives each public field of the script that holds an object and is still unset a new one named
	/// after the field, under the given parent (else under the script's own object): a GameObject,
	/// a component on its own GameObject, or a blank texture or material. Arrays get that many.
	/// </summary>
	static T Wire<T> (T script, int length = 0, Transform under = null) where T : Component {
		// The parent defaults to the script's own transform. Fields that hold no Unity object and
		// fields already set are skipped. An array gets length items named after the field with an
		// index, e.g. length 3 on field stars gives stars0, stars1, stars2; with the default 0 the
		// array is empty.
		under = under ?? script.transform;
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType;
			if (!typeof(UnityEngine.Object).IsAssignableFrom (type) || f.GetValue (script) != null) {
				continue;
			}
			if (f.FieldType.IsArray) {
				Array items = Array.CreateInstance (type, length);
				for (int i = 0; i < length; i++) {
					items.SetValue (New (type, f.Name + i, under), i);
				}
				f.SetValue (script, items);
			} else {
				f.SetValue (script, New (type, f.Name, under));
			}
		}
		return script;
	}

	/// <summary>
	/// Unity types that are neither components nor GameObject, such as Texture or Material, are
	/// created bare and named; a GameObject is a new child under the parent, Transform is that
	/// child's transform, and any other component is added to it through AddComponent found by
	/// reflection.
	/// </summary>
	static object New (Type type, string name, Transform under) {
		if (!typeof(Component).IsAssignableFrom (type) && type != typeof(GameObject)) {
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance (type);
			asset.name = name;
			return asset;
		}
		GameObject go = Make (name, under);
		if (type == typeof(GameObject)) {
			return go;
		}
		if (type == typeof(Transform)) {
			return go.transform;
		}
		return typeof(GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (go, null);
	}
}
