/*
 * Asks for the Main scene on its first frame; LoadLevel takes effect later, so the Ads lookup
 * after it still runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.LoadLevel("Main");
		GameObject Gob = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript GomA = Gob.GetComponent<GoogleMobileAdsDemoScript>();
	}
}
