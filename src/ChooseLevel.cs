/*
 * Runs the title menu. On start it clears the static adscheck flag and, while NOTI is 0, schedules
 * a repeating local notification, switches sound and music on and sets NOTI to 1 so that happens
 * once. Each button plays the click effect first. The free-coins button starts two coroutines at
 * once: one disables the button for seven seconds, the other probes the network and, only on
 * success, shows an interstitial and sets adscheck to true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChooseLevel : MonoBehaviour {

	public Button FreeBT;

	// Use this for initialization
	void Start () {
		
		GoogleMobileAdsDemoScript.adscheck = false;
		GameObject Gob = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript GomA = Gob.GetComponent<GoogleMobileAdsDemoScript>();
		if (PlayerPrefs.GetInt ("NOTI") == 0) {
			LocalNotification.SendRepeatingNotification(3,259200,259200,"Grand City Auto Crime Simulator","Waiting For You !! Let's Play !! "
			                              ,new Color32(0xff, 0x44, 0x44, 255),true,true,true,"");
			PlayerPrefs.SetInt ("NOTI", 1);
			// These defaults are what BGSound reads before playing anything; until they are set
			// every sound stays silent.
			PlayerPrefs.SetInt ("CityTruck_Sound", 1);
			PlayerPrefs.SetInt ("CityTruck_Music", 1);
		}
	}

	/*-----bt soud effect-----*/

	public void FindSoundObj()
	{
		// Needs a GameObject named ForSound carrying BGSound; BTEffect itself honours the sound
		// setting.
		GameObject SoundObje =  GameObject.Find("ForSound");
		BGSound Snd = SoundObje.GetComponent<BGSound>(); 
		Snd.BTEffect();
		
	}
	

	public void PlayBT () {
		FindSoundObj ();
		Application.LoadLevel ("ChooseChar");
	}
	
	public void RateUs() {
		FindSoundObj ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.gamaxgames.theftautocrime");
	}
	
	public void MoreGames() {
		FindSoundObj ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=3D+DALNEMEX");
	}
	public void Freecoins() {
		FindSoundObj ();
		StartCoroutine("EnableFreecoinsBT");
		StartCoroutine("checkInternetConnectionFreeApp");
	}
	
	IEnumerator EnableFreecoinsBT() {
		
		FreeBT.GetComponent<Button>().interactable= false;
		yield return new WaitForSeconds(7.0f);
		FreeBT.GetComponent<Button>().interactable= true;
	}

	IEnumerator checkInternetConnectionFreeApp() {
		// A request that finishes with no error is taken as a working connection.
		WWW www = new WWW ("http://google.com");
		yield return www;
		if (www.error == null) {
			GameObject Gob = GameObject.Find ("Ads");
			GoogleMobileAdsDemoScript GomA = Gob.GetComponent<GoogleMobileAdsDemoScript>();
			GomA.ShowIntersialGoogle();
			GoogleMobileAdsDemoScript.adscheck=true;			
		}
	}

	public void CloseBT() {
		Application.Quit ();
	}
}
