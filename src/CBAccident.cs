/*
 * Halts the computer driver of Car_Blue_1 while an ENEMY- or Player-tagged collider overlaps this
 * trigger, and restores it on exit. The CarBlue component is looked up by name in Start, so it
 * must exist before any trigger fires. Player contact also sets AheadPlayer, which blocks ResetMe.
 * Nothing is changed while IsDriveUser is true.
 */
using UnityEngine;
public class CBAccident : MonoBehaviour
{
    GameObject MyParent;
    CarBlue CB;
    void Start()
    {
        MyParent = GameObject.Find("Car_Blue_1");
        CB = MyParent.GetComponent<CarBlue>();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (CB.IsDriveUser == false)
        {
            if (other.tag == "ENEMY")
            {
                // With IsRunnable false, CarBlue.Update writes no torque, so these values stay
                // until the collider leaves.
                CB.IsRunnable = false;
                CB.RearLeftWheel.brakeTorque = 100f;
                CB.RearRightWheel.brakeTorque = 100f;
                CB.RearLeftWheel.motorTorque = 0;
                CB.RearRightWheel.motorTorque = 0;
            }
        }

        if (CB.IsDriveUser == false)
        {
            if (other.tag == "Player")
            {
                CB.IsRunnable = false;
                CB.AheadPlayer = true;
                CB.RearLeftWheel.brakeTorque = 100f;
                CB.RearRightWheel.brakeTorque = 100f;
                CB.RearLeftWheel.motorTorque = 0;
                CB.RearRightWheel.motorTorque = 0;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (CB.IsDriveUser == false)
        {
            if (other.tag == "ENEMY")
            {
                CB.IsRunnable = true;
            }
        }
        if (CB.IsDriveUser == false)
        {
            if (other.tag == "Player")
            {
                // Resuming lets DriveByAI overwrite the brake torque on the next frame.
                CB.IsRunnable = true;
                CB.AheadPlayer = false;
            }
        }
    }
}
