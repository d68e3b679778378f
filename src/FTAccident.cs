using UnityEngine;


public class FTAccident : MonoBehaviour
{//BoxCollider To easer FT Accident , This BoxCollider is child of Fire Truck

    private GameObject MyParent;
    private FireTruck FT;	

	// Use this for initialization
    void Start()
    {
        // The truck must be named exactly FIRE_TRUCK_1 and exist when this starts.
        MyParent = GameObject.Find("FIRE_TRUCK_1");
        FT = MyParent.GetComponent<FireTruck>(); 
    }

    // Update is called once per frame
    void Update()
    {
        // Holds the trigger at a fixed world yaw of 90 degrees whatever the truck's heading.
        transform.rotation = Quaternion.Euler(0, 90, 0);
    }

    void OnTriggerEnter(Collider other)
    {//FT STOPS WHEN SOME OBJECT(CAR) AHEAD OF IT
        if (FT.IsDriveUser == false)
        {
            if (other.tag == "ENEMY")
            {
                // These torques stay, since FireTruck.Update does not touch the wheels while
                // IsRunnable is false.
                FT.IsRunnable = false;
                FT.RearLeftWheel.brakeTorque = 100;
                FT.RearRightWheel.brakeTorque = 100;
                FT.RearLeftWheel.motorTorque = 0;
                FT.RearRightWheel.motorTorque = 0;
            }

            if (other.tag == "Player")
            {
                FT.IsRunnable = false;
                FT.AheadPlayer = true;
                FT.RearLeftWheel.brakeTorque = 100;
                FT.RearRightWheel.brakeTorque = 100;
                FT.RearLeftWheel.motorTorque = 0;
                FT.RearRightWheel.motorTorque = 0;
            }            
        }

    }

    void OnTriggerExit(Collider other)
    {//FT RESUMES WHEN OBJECT(CAR) IS PASSED  
        if (FT.IsDriveUser==false)
        {
            if (other.tag == "ENEMY")
            {
                FT.IsRunnable = true;
            }

            if(other.tag=="Player")
            {
                FT.IsRunnable = true;
                FT.AheadPlayer = false;
            }
        }
    }

}
