/*
 * Pauses the computer driver of the object named SchoolBus_1 while an ENEMY- or Player-tagged
 * collider is inside this trigger, and resumes it when the collider leaves. Start finds the Bus by
 * name, so that object and its Bus component must exist first. Player entry also sets AheadPlayer,
 * which stops ResetMe. Every check is skipped while the player drives.
 */
using UnityEngine;
public class BusAccident : MonoBehaviour
{
    GameObject MyParent;
    Bus BD;
    void Start()
    {
        MyParent = GameObject.Find("SchoolBus_1");
        BD = MyParent.GetComponent<Bus>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (BD.IsDriveUser == false)
        {
            if (other.tag == "ENEMY")
            {
                // Bus.Update stops writing torque once IsRunnable is false, so this braking holds
                // until exit.
                BD.IsRunnable = false;
                BD.RearLeftWheel.brakeTorque = 100f;
                BD.RearRightWheel.brakeTorque = 100f;
                BD.RearLeftWheel.motorTorque = 0;
                BD.RearRightWheel.motorTorque = 0;
            }
        }

        if (BD.IsDriveUser == false)
        {
            if (other.tag == "Player")
            {
                BD.IsRunnable = false;
                BD.AheadPlayer = true;
                BD.RearLeftWheel.brakeTorque = 100f;
                BD.RearRightWheel.brakeTorque = 100f;
                BD.RearLeftWheel.motorTorque = 0;
                BD.RearRightWheel.motorTorque = 0;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (BD.IsDriveUser == false)
        {
            if (other.tag == "ENEMY")
            {
                BD.IsRunnable = true;
            }
        }
        if (BD.IsDriveUser == false)
        {
            if (other.tag == "Player")
            {
                // The next Bus.Update runs DriveByAI again, which replaces the 100 brake torque.
                BD.IsRunnable = true;
                BD.AheadPlayer = false;
            }
        }
    }
}
