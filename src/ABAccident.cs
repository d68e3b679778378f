/*
 * Pauses the AI ambulance named "AMBULANCE_1" while a collider tagged ENEMY or Player is inside
 * this trigger, by cutting rear torque and braking at 100. It lets the ambulance drive again when
 * that collider leaves. Both handlers do nothing while IsDriveUser is set.
 */
using UnityEngine;

public class ABAccident : MonoBehaviour {
	GameObject MyParent;
	AmbulanceCar ABC;
	// Use this for initialization
	void Start () {
		
		MyParent = GameObject.Find ("AMBULANCE_1");
		ABC = MyParent.GetComponent<AmbulanceCar> ();
		
	}
	
	void OnTriggerEnter(Collider other) 
	{	
		
		if (!ABC.IsDriveUser) {
		
		if (other.tag == "ENEMY") 
		{			
			ABC.IsRunnable=false;
			ABC.RearLeftWheel.brakeTorque=100;
			ABC.RearRightWheel.brakeTorque=100;
			ABC.RearLeftWheel.motorTorque = 0;
			ABC.RearRightWheel.motorTorque = 0;
			
		}
		if (other.tag == "Player")
		{
			ABC.IsRunnable=false;
			// AheadPlayer also makes AmbulanceCar.ResetMe skip its teleport.
			ABC.AheadPlayer=true;
			ABC.RearLeftWheel.brakeTorque=100;
			ABC.RearRightWheel.brakeTorque=100;
			ABC.RearLeftWheel.motorTorque = 0;
			ABC.RearRightWheel.motorTorque = 0;
			
			
		}		
	}
		
}
	void OnTriggerExit(Collider other) 
	{
		if (!ABC.IsDriveUser) {
		if (other.tag == "ENEMY") 
		{			
			ABC.IsRunnable=true;
			
		}
		if (other.tag == "Player")
		{
			ABC.IsRunnable=true;
			ABC.AheadPlayer=false;
		}	
		}
	}
}
