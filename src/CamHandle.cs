using UnityEngine;

/// <summary>
/// The main camera follows what the player controls: it stands behind and above the target and
/// looks at it. It starts on MainPlayer; Hero calls ChangeCar on entering and leaving a vehicle.
/// </summary>
public class CamHandle : MonoBehaviour {
	// By VICECITY_ChoosedVehicle: 0 on foot, then the vehicles as MapHandle.ChangePlayer names them.
	string[] targets = {"MainPlayer", "FIRE_TRUCK_1", "Car_Yellow_1", "AMBULANCE_1", "POLICE_CAR_1", "Taxi_1",
		"Car_Blue_1", "Car_Green_1", "SchoolBus_1", "Tank", "Bike", "Spot_Bike_1"};
	GameObject target;

	void Start () {
		target = GameObject.Find ("MainPlayer");
	}

	void LateUpdate () {
		transform.position = target.transform.position - target.transform.forward * 6f + new Vector3 (0, 3f, 0);
		transform.LookAt (target.transform.position);
	}

	public void ChangeCar () {
		int chosenVehicle = PlayerPrefs.GetInt ("VICECITY_ChoosedVehicle");
		if (chosenVehicle >= 0 && chosenVehicle < targets.Length) {
			target = GameObject.Find (targets [chosenVehicle]);
		}
	}
}
