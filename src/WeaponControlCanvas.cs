/*
 * Runs the weapon and ammo shop panel. Arrow buttons step through five gun models with one shown
 * at a time, and AmmoBT and WeaponBT switch panels by playing their animations and toggling the
 * two buttons. Several actions show ads through GoogleMobileAdsDemoScript on the "Ads" object, and
 * each button handler first plays a click through BGSound on "ForSound". FreeCoinsBT locks its
 * button for 7 seconds and, if a web request succeeds, shows an interstitial and sets the shared
 * adscheck flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WeaponControlCanvas : MonoBehaviour {
	public GameObject ammo;
	public GameObject weapon;
	public GameObject[] gunmodel;
	public Button ammoBT;
	public Button weaponBT;
	public Button FreeBT;
	void Start ()
	{
		// Banners are hidden on entry, and the panel opens with model 0 visible; gunmodel needs at
		// least five entries.
		GameObject Ad = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript admob = Ad.GetComponent<GoogleMobileAdsDemoScript> ();
		admob.HideBannerTop ();
		admob.HideBannerAds ();
		gunmodel [0].SetActive (true);
		gunmodel [1].SetActive (false);
		gunmodel [2].SetActive (false);
		gunmodel [3].SetActive (false);
		gunmodel [4].SetActive (false);
	}
	public void FindSoundObj ()
	{
		GameObject soundObject = GameObject.Find("ForSound");
		BGSound sound=soundObject.GetComponent<BGSound>();
		sound.BTEffect();
	}
	public void AmmoBT ()
	{       
		FindSoundObj ();
		// The ammo view hides every gun model. Its own button is disabled and the weapon button
		// enabled, so only the other panel can be chosen.
		gunmodel [0].SetActive (false);
		gunmodel [1].SetActive (false);
		gunmodel [2].SetActive (false);
		gunmodel [3].SetActive (false);
		gunmodel [4].SetActive (false);

		ammo.GetComponent<Animation> ().Play("amoOPEN");
		weapon.GetComponent<Animation> ().Play("weaponClose");
		ammoBT.enabled = false;
		weaponBT.enabled = true;
	}
	public void WeaponBT ()
	{
		FindSoundObj ();
		// The flag is cleared before the interstitial is requested; in this class only
		// checkInternetConnectionFreeApp sets it true.
		GoogleMobileAdsDemoScript.adscheck = false;
		GameObject Ad = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript admob = Ad.GetComponent<GoogleMobileAdsDemoScript> ();
		admob.ShowIntersialGoogle ();
		// Returning to weapons always shows model 0 again, whatever was selected before.
		gunmodel [0].SetActive (true);
		gunmodel [1].SetActive (false);
		gunmodel [2].SetActive (false);
		gunmodel [3].SetActive (false);
		gunmodel [4].SetActive (false);

		ammo.GetComponent<Animation> ().Play("amoCLOSE");
		weapon.GetComponent<Animation> ().Play("weaponOpen");
		ammoBT.enabled = true;
		weaponBT.enabled = false;
	}
	public void BackBT()
	{
		FindSoundObj ();
		// The lines after LoadLevel still run within this call.
		Application.LoadLevel ("ChooseLevel");
		GameObject Ad = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript admob = Ad.GetComponent<GoogleMobileAdsDemoScript> ();
		admob.ShowStartAppIntertial ();
	}
	public void rigtharrow()
	{

		FindSoundObj ();
		// The first active model found decides the step, and the next one is shown, wrapping from
		// 4 to 0. If none is active, nothing changes.
		if (gunmodel [0].active) {
			gunmodel [0].SetActive (false);
			gunmodel [1].SetActive (true);
			gunmodel [2].SetActive (false);
			gunmodel [3].SetActive (false);
			gunmodel [4].SetActive (false);
		} else if (gunmodel [1].active) {
			gunmodel [0].SetActive (false);
			gunmodel [1].SetActive (false);
			gunmodel [2].SetActive (true);
			gunmodel [3].SetActive (false);
			gunmodel [4].SetActive (false);
		} else if (gunmodel [2].active) {
			gunmodel [0].SetActive (false);
			gunmodel [1].SetActive (false);
			gunmodel [2].SetActive (false);
			gunmodel [3].SetActive (true);
			gunmodel [4].SetActive (false);
		} else if (gunmodel [3].active) {
			gunmodel [0].SetActive (false);
			gunmodel [1].SetActive (false);
			gunmodel [2].SetActive (false);
			gunmodel [3].SetActive (false);
			gunmodel [4].SetActive (true);
		} else if (gunmodel [4].active) {
			gunmodel [0].SetActive (true);
			gunmodel [1].SetActive (false);
			gunmodel [2].SetActive (false);
			gunmodel [3].SetActive (false);
			gunmodel [4].SetActive (false);
		}
	}
	public void leftarrow()
	{
		
		FindSoundObj ();
		// Mirrors rigtharrow, checked from the top: the previous model is shown, wrapping from 0
		// to 4.
		if (gunmodel [4].active) {
			gunmodel [0].SetActive (false);
			gunmodel [1].SetActive (false);
			gunmodel [2].SetActive (false);
			gunmodel [3].SetActive (true);
			gunmodel [4].SetActive (false);
		} else if (gunmodel [3].active) {
			gunmodel [0].SetActive (false);
			gunmodel [1].SetActive (false);
			gunmodel [2].SetActive (true);
			gunmodel [3].SetActive (false);
			gunmodel [4].SetActive (false);
		} else if (gunmodel [2].active) {
			gunmodel [0].SetActive (false);
			gunmodel [1].SetActive (true);
			gunmodel [2].SetActive (false);
			gunmodel [3].SetActive (false);
			gunmodel [4].SetActive (false);
		} else if (gunmodel [1].active) {
			gunmodel [0].SetActive (true);
			gunmodel [1].SetActive (false);
			gunmodel [2].SetActive (false);
			gunmodel [3].SetActive (false);
			gunmodel [4].SetActive (false);
		} else if (gunmodel [0].active) {
			gunmodel [0].SetActive (false);
			gunmodel [1].SetActive (false);
			gunmodel [2].SetActive (false);
			gunmodel [3].SetActive (false);
			gunmodel [4].SetActive (true);
		}
	}
	public void FreeCoinsBT()
	{
		FindSoundObj ();
		// Both coroutines run side by side; the button comes back after 7 seconds whatever the
		// request result.
		StartCoroutine ("EnableFreecoinsBT");
		StartCoroutine ("checkInternetConnectionFreeApp");
	}
	IEnumerator EnableFreecoinsBT ()
	{
		
		FreeBT.GetComponent<Button> ().interactable=false;
		
		
		yield return new WaitForSeconds (7f);
		FreeBT.GetComponent<Button> ().interactable=true;

	}
	IEnumerator checkInternetConnectionFreeApp() 
	{  
		
		
		
		WWW www= new WWW("http://google.com");  
		yield return www;
		// Only a request with no error counts as online, and then an interstitial is shown and
		// adscheck set true. On error nothing happens.
		if (www.error == null) 
		{ 			
			GameObject Ad = GameObject.Find ("Ads");
			
			GoogleMobileAdsDemoScript admob = Ad.GetComponent<GoogleMobileAdsDemoScript> ();
			admob.ShowIntersialGoogle ();
			GoogleMobileAdsDemoScript.adscheck = true;
		
		}  
	}
}
