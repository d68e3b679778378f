using UnityEngine;

public class PCAccident : MonoBehaviour
{//BoxCollider To easer Police Accident , This BoxCollider is child of Police

    private GameObject MyParent;
    private PoliceCar PC;

    // Use this for initialization
    void Start()
    {
        // The car must be named exactly POLICE_CAR_1 and exist when this starts.
        MyParent = GameObject.Find("POLICE_CAR_1");
        PC = MyParent.GetComponent<PoliceCar>();
    }

    void OnTriggerEnter(Collider other)
    {//Police STOPS WHEN SOME OBJECT(CAR) AHEAD OF IT
        if (PC.IsDriveUser == false)
        {
            // An ENEMY stops the car but leaves AheadPlayer unchanged; only the Player tag sets
            // it.
            if (other.tag == "ENEMY")
            {
                PC.IsRunnable = false;
                PC.RearLeftWheel.brakeTorque = 100;
                PC.RearRightWheel.brakeTorque = 100;
                PC.RearLeftWheel.motorTorque = 0;
                PC.RearRightWheel.motorTorque = 0;
            }

            if (other.tag == "Player")
            {
                PC.IsRunnable = false;
                PC.AheadPlayer = true;
                PC.RearLeftWheel.brakeTorque = 100;
                PC.RearRightWheel.brakeTorque = 100;
                PC.RearLeftWheel.motorTorque = 0;
                PC.RearRightWheel.motorTorque = 0;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {//Police RESUMES WHEN OBJECT(CAR) IS PASSED  
        // Does nothing while a player drives, so stopping and resuming apply only to the AI car.
        if (PC.IsDriveUser == false)
        {
            if (other.tag == "ENEMY")
            {
                PC.IsRunnable = true;
            }

            if (other.tag == "Player")
            {
                PC.IsRunnable = true;
                PC.AheadPlayer = false;
            }
        }
    }

}
