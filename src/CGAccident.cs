/*
 * Freezes the computer driver of Car_Green_1 while an ENEMY- or Player-tagged collider is inside
 * this trigger, and releases it when the collider exits. Start resolves CarGreen by object name,
 * so that object must exist then. Player contact also sets AheadPlayer, which keeps ResetMe from
 * teleporting the car. No flag is touched while the player drives.
 */
using UnityEngine;
public class CGAccident : MonoBehaviour
{
    GameObject MyParent;
    CarGreen CG;
    void Start()
    {
        MyParent = GameObject.Find("Car_Green_1");
        CG = MyParent.GetComponent<CarGreen>();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (CG.IsDriveUser == false)
        {
            if (other.tag == "ENEMY")
            {
                // CarGreen.Update skips its driver while IsRunnable is false, so this braking
                // persists until exit.
                CG.IsRunnable = false;
                CG.RearLeftWheel.brakeTorque = 100f;
                CG.RearRightWheel.brakeTorque = 100f;
                CG.RearLeftWheel.motorTorque = 0;
                CG.RearRightWheel.motorTorque = 0;
            }
        }

        if (CG.IsDriveUser == false)
        {
            if (other.tag == "Player")
            {
                CG.IsRunnable = false;
                CG.AheadPlayer = true;
                CG.RearLeftWheel.brakeTorque = 100f;
                CG.RearRightWheel.brakeTorque = 100f;
                CG.RearLeftWheel.motorTorque = 0;
                CG.RearRightWheel.motorTorque = 0;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (CG.IsDriveUser == false)
        {
            if (other.tag == "ENEMY")
            {
                CG.IsRunnable = true;
            }
        }
        if (CG.IsDriveUser == false)
        {
            if (other.tag == "Player")
            {
                // DriveByAI resumes next frame and replaces the 100 brake torque.
                CG.IsRunnable = true;
                CG.AheadPlayer = false;
            }
        }
    }
}
