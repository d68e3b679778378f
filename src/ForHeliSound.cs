/*
 * When a collider tagged "Player" enters this trigger, helicopter sound starts on the BGSound
 * component of the object named "ForSound"; leaving stops it.
 */
using UnityEngine;

public class ForHeliSound : MonoBehaviour {
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag=="Player")
        {
            GameObject soundObject = GameObject.Find("ForSound");
            BGSound sound = soundObject.GetComponent<BGSound>();
            sound.HelicopterPlay();
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // The sound object is looked up again on each exit, as on each enter.
            GameObject soundObject = GameObject.Find("ForSound");
            BGSound sound = soundObject.GetComponent<BGSound>();
            sound.HelicopterStop();
        }
    }
}
