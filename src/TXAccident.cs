/*
 * Acts as a trigger volume for the object named Taxi_1. While that taxi is not player-driven, an
 * ENEMY or Player collider entering stops it: IsRunnable is cleared, its rear wheels brake at 100
 * and torque is cut. Leaving sets IsRunnable again, and Player also sets and clears AheadPlayer.
 */
using UnityEngine;

public class TXAccident : MonoBehaviour {

	private GameObject MyParent;

	private Taxi TX;

	// Use this for initialization
	void Start () 
	{
		// Looked up once here by exact name.
		MyParent = GameObject.Find ("Taxi_1");
		TX = MyParent.GetComponent<Taxi> ();

	}


	void OnTriggerEnter(Collider other)
	{
		if (!TX.IsDriveUser) 
		{
			if (other.tag == "ENEMY") 
			{
				TX.IsRunnable = false;
				TX.RearLeftWheel.brakeTorque=100;
				TX.RearRightWheel.brakeTorque=100;
				TX.RearLeftWheel.motorTorque=0;
				TX.RearRightWheel.motorTorque=0;
			}
			if (other.tag == "Player") 
			{
				TX.IsRunnable = false;
				TX.AheadPlayer = true;
				TX.RearLeftWheel.brakeTorque=100;
				TX.RearRightWheel.brakeTorque=100;
				TX.RearLeftWheel.motorTorque=0;
				TX.RearRightWheel.motorTorque=0;

			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (!TX.IsDriveUser) 
		{
			if (other.tag == "ENEMY") 
			{
				TX.IsRunnable = true;
			}
			if (other.tag == "Player") 
			{
				TX.IsRunnable = true;
				TX.AheadPlayer  =false;
			}
		}
	}



}// End Of Script
