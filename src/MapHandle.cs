/*
 * Runs the minimap and the on-screen steering for the bike. Start applies the saved character
 * choice, shows the on-foot arrow marker and sizes the map camera's viewport. Update keeps this
 * object above PLAYER, looking straight down and turning with its heading, and feeds a ramped
 * steer value to BikeDrive. ChangePlayer swaps PLAYER and the visible arrow to match the saved
 * vehicle. The four button handlers set the steering flags that Update reads.
 */
using UnityEngine;
using UnityEngine.UI;
public class MapHandle : MonoBehaviour {
	GameObject PLAYER;
	public GameObject[] ArowObject; 
	public Camera MapCam;

	public RectTransform parentsize;
	/// <summary>
	/// Static, so MaleFightControl reads it without a reference; there it decides whether "ENEMY"
	/// collisions hurt pedestrians.
	/// </summary>
	public  static bool MeDrive;

	public Material charactermaterial;
	public Texture policeTexture;
	public Texture PinkCharacter;
	public Texture Terroristchar;
	public Texture santachar;

	public GameObject spotbike_santa;
	public GameObject main_santa;
	public GameObject Bike_santa;


	public GameObject spotbike_Terrorist;
	public GameObject main_Terrorist;
	public GameObject Bike_Terrorist;


	public GameObject spotbike_PoliceCap;
	public GameObject main_PoliceCap;
	public GameObject Bike_PoliceCap;

	void Start()
	{

	// An active object named Ads is required; if Find returns null, GetComponent throws and the
	// rest of Start is skipped.
	GameObject Ads = GameObject.Find("Ads");
	GoogleMobileAdsDemoScript adscript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
		
// ChooseChar picks one of three character sets, each a spot bike, a main model and a bike, plus
// the texture for the shared character material. An unset key reads as 0, the police set. Value 1
// turns all three sets off and only swaps the texture. Any value outside 0 to 3 changes nothing.
if (PlayerPrefs.GetInt("ChooseChar") == 0) {
		spotbike_santa.SetActive (false);
		main_santa.SetActive (false);
		Bike_santa.SetActive (false);

		spotbike_Terrorist.SetActive (false);
		main_Terrorist.SetActive (false);
		Bike_Terrorist.SetActive (false);

		spotbike_PoliceCap.SetActive (true);
		main_PoliceCap.SetActive (true);
		Bike_PoliceCap.SetActive (true);

		charactermaterial.mainTexture = policeTexture;

	} else if (PlayerPrefs.GetInt ("ChooseChar") == 1) {
		spotbike_santa.SetActive (false);
		main_santa.SetActive (false);
		Bike_santa.SetActive (false);

		spotbike_Terrorist.SetActive (false);
		main_Terrorist.SetActive (false);
		Bike_Terrorist.SetActive (false);

		spotbike_PoliceCap.SetActive (false);
		main_PoliceCap.SetActive (false);
		Bike_PoliceCap.SetActive (false);

		charactermaterial.mainTexture = PinkCharacter;

	} else if (PlayerPrefs.GetInt ("ChooseChar") == 2) {
		spotbike_santa.SetActive (false);
		main_santa.SetActive (false);
		Bike_santa.SetActive (false);

		spotbike_Terrorist.SetActive (true);
		main_Terrorist.SetActive (true);
		Bike_Terrorist.SetActive (true);

		spotbike_PoliceCap.SetActive (false);
		main_PoliceCap.SetActive (false);
		Bike_PoliceCap.SetActive (false);

		charactermaterial.mainTexture = Terroristchar;

	} 
	else if (PlayerPrefs.GetInt ("ChooseChar") == 3) {
		spotbike_santa.SetActive (true);
		main_santa.SetActive (true);
		Bike_santa.SetActive (true);

		spotbike_Terrorist.SetActive (false);
		main_Terrorist.SetActive (false);
		Bike_Terrorist.SetActive (false);

		spotbike_PoliceCap.SetActive (false);
		main_PoliceCap.SetActive (false);
		Bike_PoliceCap.SetActive (false);

		charactermaterial.mainTexture = santachar;

	} 
	// PLAYER starts as the on-foot character; ChangePlayer replaces it when a vehicle is chosen.
	PLAYER = GameObject.Find ("MainPlayer");

		// ArowObject needs at least 12 entries. Index n marks vehicle n, and index 0 marks the
		// player on foot.
		ArowObject [0].SetActive (true);
		ArowObject [1].SetActive (false);
		ArowObject [2].SetActive (false);
		ArowObject [3].SetActive (false);
		ArowObject [4].SetActive (false);
		ArowObject [5].SetActive (false);
		ArowObject [6].SetActive (false);
		ArowObject [7].SetActive (false);
		ArowObject [8].SetActive (false);
		ArowObject [9].SetActive (false);
		ArowObject [10].SetActive (false);
		ArowObject [11].SetActive (false);

		// The map is laid out for a 186 by 176 reference rect. At that size the viewport is 0.175
		// by 0.26 of the screen, starting at 0.825, 0.73 in the top-right corner. A parent twice
		// as wide doubles the width to 0.35.
		float viewportWidth = parentsize.rect.width*0.175f/186;
		float viewportHeight = parentsize.rect.height*0.26f/176;

		MapCam.rect = new  Rect(0.825f,0.73f, viewportWidth, viewportHeight);
	}

	bool IsLeft, IsRight;
	float steer;
	void Update () 
	{
	
		// Follows PLAYER on x and z but keeps its own height, so the map altitude stays as placed
		// in the scene.
		transform.position = new Vector3(PLAYER.transform.position.x, transform.position.y, PLAYER.transform.position.z);
		// A pitch of 90 looks straight down, and copying the yaw turns the map with the player's
		// heading.
		transform.rotation = Quaternion.Euler (90,PLAYER.transform.eulerAngles.y,0);


		// Steer ramps by 1 per frame up to 40 either way, so full lock takes 40 frames, about 0.67
		// s at 60 fps. Switching straight from left to right climbs back from -40 rather than
		// starting from 0.
		if (IsLeft) {
			if (steer > -40) {
				steer--;
			}
			// Only vehicle 10, the object named Bike, receives the value; no other vehicle reads
			// steer here.
			int chosenVehicle = PlayerPrefs.GetInt ("VICECITY_ChoosedVehicle");
			if (chosenVehicle == 10) {
				GameObject go = GameObject.Find ("Bike");
				BikeDrive playerscript = go.GetComponent<BikeDrive>();
				playerscript.UserSteer = steer;
			}
		} else if (IsRight) {
			if (steer < 40) {
				steer++;
			}
			int chosenVehicle = PlayerPrefs.GetInt ("VICECITY_ChoosedVehicle");
			if (chosenVehicle == 10) {
				GameObject go = GameObject.Find ("Bike");
				BikeDrive playerscript = go.GetComponent<BikeDrive>();
				playerscript.UserSteer = steer;
			}
		}else
		{
			int chosenVehicle = PlayerPrefs.GetInt ("VICECITY_ChoosedVehicle");
			if (chosenVehicle == 10) {
				GameObject go = GameObject.Find ("Bike");
				BikeDrive playerscript = go.GetComponent<BikeDrive>();
				playerscript.UserSteer = 0;
			}
			// With neither flag set, steer returns to 0 in one frame, not gradually.
			steer = 0;
		}
	}

	/// <summary>
	/// Maps the saved vehicle number 0 to 11 to the scene object named for it and shows only the
	/// matching arrow. A number outside that range leaves PLAYER and the arrows as they were. The
	/// named object must be active, because GameObject.Find skips inactive objects; otherwise
	/// Update throws on PLAYER.
	/// </summary>
	public  void ChangePlayer()
	{
		int chosenVehicle = PlayerPrefs.GetInt ("VICECITY_ChoosedVehicle");

		// The branches differ only in the object name and in which index is shown.
		if (chosenVehicle == 0) {
			PLAYER = GameObject.Find ("MainPlayer");
			ArowObject [0].SetActive (true);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (false);

		} else if (chosenVehicle == 1) {
			PLAYER = GameObject.Find ("FIRE_TRUCK_1");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (true);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (false);

		} else if (chosenVehicle == 2) {
			PLAYER = GameObject.Find ("Car_Yellow_1");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (true);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (false);
		} else if (chosenVehicle == 3) {
			PLAYER = GameObject.Find ("AMBULANCE_1");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (true);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (false);


		} else if (chosenVehicle == 4) {
			PLAYER = GameObject.Find ("POLICE_CAR_1");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (true);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (false);


		} else if (chosenVehicle == 5) {
			PLAYER = GameObject.Find ("Taxi_1");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (true);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (false);


		} else if (chosenVehicle == 6) {
			PLAYER = GameObject.Find ("Car_Blue_1");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (true);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (false);


		} else if (chosenVehicle == 7) {
			PLAYER = GameObject.Find ("Car_Green_1");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (true);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (false);


		}else if (chosenVehicle == 8) {
			PLAYER = GameObject.Find ("SchoolBus_1");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (true);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (false);


		}else if (chosenVehicle == 9) {
			PLAYER = GameObject.Find ("Tank");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (true);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (false);


		}
		else if (chosenVehicle == 10) {
			// Vehicle 10 is also the only one that Update steers through BikeDrive.
			PLAYER = GameObject.Find ("Bike");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (true);
			ArowObject [11].SetActive (false);


		}else if (chosenVehicle == 11) {
			PLAYER = GameObject.Find ("Spot_Bike_1");
			ArowObject [0].SetActive (false);
			ArowObject [1].SetActive (false);
			ArowObject [2].SetActive (false);
			ArowObject [3].SetActive (false);
			ArowObject [4].SetActive (false);
			ArowObject [5].SetActive (false);
			ArowObject [6].SetActive (false);
			ArowObject [7].SetActive (false);
			ArowObject [8].SetActive (false);
			ArowObject [9].SetActive (false);
			ArowObject [10].SetActive (false);
			ArowObject [11].SetActive (true);


		}

	}

	/// <summary>
	/// Pressing one side clears the other, so the two flags are never both true.
	/// </summary>
	public void LeftDriveDown()
	{
		IsLeft = true;
		IsRight = false;
	}

	/// <summary>
	/// Releasing either button clears both flags, so Update snaps steer back to 0.
	/// </summary>
	public void LeftDriveUp()
	{
		IsLeft = false;
		IsRight = false;
	}

	public void RightDriveDown()
	{
		IsLeft = false;
		IsRight = true;
	}

	public void RightDriveUp()
	{
		IsLeft = false;
		IsRight = false;
	}
	
}
