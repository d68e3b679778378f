/*
 * Stops the computer driver of Car_Yellow_1 while an ENEMY- or Player-tagged collider is inside
 * this trigger, and restarts it on exit. CarYellow is found by object name in Start, so that
 * object must exist by then. Player contact also sets AheadPlayer, which blocks ResetMe. Nothing
 * happens while IsDriveUser is true.
 */
using UnityEngine;
public class CYAccident : MonoBehaviour
{
    GameObject MyParent;
    CarYellow CY;
    void Start()
    {
        MyParent = GameObject.Find("Car_Yellow_1");
        CY = MyParent.GetComponent<CarYellow>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (CY.IsDriveUser == false)
        {
            if (other.tag == "ENEMY")
            {
                // CarYellow.Update writes no torque while IsRunnable is false, so the braking
                // stays until exit.
                CY.IsRunnable = false;
                CY.RearLeftWheel.brakeTorque = 100f;
                CY.RearRightWheel.brakeTorque = 100f;
                CY.RearLeftWheel.motorTorque = 0;
                CY.RearRightWheel.motorTorque = 0;
            }
        }

        if (CY.IsDriveUser == false)
        {
            if (other.tag == "Player")
            {
                CY.IsRunnable = false;
                CY.AheadPlayer = true;
                CY.RearLeftWheel.brakeTorque = 100f;
                CY.RearRightWheel.brakeTorque = 100f;
                CY.RearLeftWheel.motorTorque = 0;
                CY.RearRightWheel.motorTorque = 0;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (CY.IsDriveUser == false)
        {
            if (other.tag == "ENEMY")
            {
                // CarYellow starts with IsRunnable false, so an exit here can be what first starts
                // its computer driver.
                CY.IsRunnable = true;
            }
        }
        if (CY.IsDriveUser == false)
        {
            if (other.tag == "Player")
            {
                CY.IsRunnable = true;
                CY.AheadPlayer = false;
            }
        }
    }
}
