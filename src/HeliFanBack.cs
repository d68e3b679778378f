using UnityEngine;

public class HeliFanBack : MonoBehaviour {

    // Update is called once per frame.
    void Update () {
	    // Turns 20 degrees about local X each frame, so speed follows frame rate.
	    transform.Rotate(20,0,0);
	}
}
