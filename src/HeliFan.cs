using UnityEngine;

public class HeliFan : MonoBehaviour {

    // Update is called once per frame.
    void Update () {
	    // Turns 20 degrees about local Y each frame, so rotor speed follows frame rate.
	    transform.Rotate(0,20,0);
	}
}
