/*
 * Character-select buttons, each storing its index (0 to 3) under ChooseChar in PlayerPrefs and
 * loading the ChooseLevel scene, so the choice reaches later scenes through saved preferences. The
 * back button shows an interstitial through the Ads object before going to Splash.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChooseCharacter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject Gob = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript GomA = Gob.GetComponent<GoogleMobileAdsDemoScript>();

	}
	
   public void PoliceChar() {
		PlayerPrefs.SetInt ("ChooseChar",0);
		Application.LoadLevel ("ChooseLevel");
	}

	public void PinkChar() {
		PlayerPrefs.SetInt ("ChooseChar",1);
		Application.LoadLevel ("ChooseLevel");
	}
	public void TerroristChar() {
		PlayerPrefs.SetInt ("ChooseChar",2);
		Application.LoadLevel ("ChooseLevel");
	}
	public void SantaChar() {
		PlayerPrefs.SetInt ("ChooseChar",3);
		Application.LoadLevel ("ChooseLevel");
	}
	public void BackBT() {
		GameObject Gob = GameObject.Find ("Ads");
		// This check lets Back still reach Splash when no Ads object exists.
		if (Gob) 
		{
			GoogleMobileAdsDemoScript GomA = Gob.GetComponent<GoogleMobileAdsDemoScript>();
					GomA.ShowIntersialGoogle();
		}
		SceneManager.LoadScene("Splash");
	}

}
