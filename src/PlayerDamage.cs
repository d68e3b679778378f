/*
 * Tracks the player's health from enemy bullet hits, drives the health bar, and runs the end of a
 * fight. The first fall to 7 or less freezes the game and offers a revive canvas; a later fall
 * plays the death clip and shows the loss canvas. The revive and free-coin buttons check
 * connectivity with a web request before showing an ad, and freeze time again with a notice when
 * that fails. timeScale is the shared switch between these states, so each path sets it on the way
 * in and out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerDamage : MonoBehaviour {
	public float health;

	public Scrollbar healthbar; 
	public Canvas YouLossCanvas;
	public Canvas HealthCanvas;
	public Button pauseBT;
	public Canvas Internetcanvas;
	public Button freecoinsBT;
	public Button HealthYesBT;
	public Button HealthNoBT;
	/// <summary>
	/// 0 until the revive canvas has been shown once, then 1, so the next fall to 7 or less goes
	/// straight to death and only one revive is offered per game.
	/// </summary>
	public int forgameovercanvas1 = 0;
	
	void Start() {
		Time.timeScale = 1f;
		YouLossCanvas.enabled = false;
		HealthCanvas.enabled = false;
		Internetcanvas.enabled = false;
	}
	public void FindSoundObj()
	{
		GameObject Forsound = GameObject.Find ("ForSound");
		BGSound foraudio = Forsound.GetComponent<BGSound>();
		foraudio.BTEffect();
	}

	
	public void OnCollisionEnter(Collision col){

		if(col.gameObject.tag == "enemybullet") {
			
			TakeDamage (4f);
			Destroy (col.gameObject);
			}
		
		
		 // These checks run after every collision, not only bullet hits. Health falls from 100 in
		 // steps of 4, so it reaches 52; snapping to 47 leaves the 48 to 52 band, so the fall clip
		 // plays once on the way down.
		 if (health<=52f && health>=48f)
			{ 
				
				health=47f;
			StartCoroutine ("playerfall_gettingupanim");
			}
		
		else if(health<=7)
		{
			if(forgameovercanvas1==0)
			{
				forgameovercanvas1=1;
			health=0f;
			// Freezing time halts the fight while the revive canvas waits for a choice.
			Time.timeScale =0f;
			pauseBT.GetComponent<Button>().interactable = false;
				HealthCanvas.enabled=true;
				YouLossCanvas.enabled = false;
			
		}
			else if (forgameovercanvas1==1)
			{
				YouLossCanvas.enabled = true;
				HealthCanvas.enabled=false;
				EnableGameOverCanvas();
				// Time runs for the death animation; playerDeathanim freezes it 2 s later.
				Time.timeScale =1f;
				
			}
		
		}
		else if(health <= 0f) {
			EnableGameOverCanvas();
		}

		 
		}
	
	
	IEnumerator playerfall_gettingupanim(){
			GetComponent<Animation> ().CrossFade ("fall");
			yield return new WaitForSeconds(2);
			GetComponent<Animation> ().CrossFade ("getting_up");
		
	}
	public void TakeDamage(float amount) {
		health -= amount;
		// The bar is set from the unclamped value and clamping follows, e.g. health 3 minus 4
		// gives -1, then 0.
		healthbar.size = health / 100f;
		
		if(health < 0f) {
			health = 0.0f;
		} else if (health > 100f) {
			health = 100f;
		}
	}

	public void FullVideo()
	{FindSoundObj();
		StartCoroutine ("EnableButton");
		StartCoroutine ("checkInternetConnectionvideo");
		}

	public void RateUs()
	{FindSoundObj();Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.streetbrawl");
		Time.timeScale=1f;
			
		}
	public void NoBT()
	{FindSoundObj();
		StartCoroutine ("EnableButton");
		YouLossCanvas.enabled=true;
		GameObject Ads = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript adscript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
		adscript.ShowIntersialGoogle ();
	}
	
	/// <summary>
	/// Both buttons are locked for 4 seconds of real time, so they unlock while timeScale is 0.
	/// </summary>
	IEnumerator EnableButton() {
		HealthNoBT.GetComponent<Button>().interactable = false;
		HealthYesBT.GetComponent<Button>().interactable = false;
		
		yield return new WaitForSecondsRealtime(4);
		
		HealthNoBT.GetComponent<Button>().interactable = true;
		HealthYesBT.GetComponent<Button>().interactable = true;
		
	}
	

	
	public void EnableGameOverCanvas() {
		StartCoroutine ("playerDeathanim");
		
}
	IEnumerator playerDeathanim() {
		GetComponent<Animation> ().Stop ();
		GetComponent<Collider> ().enabled = false;
		CharacterController cc =GetComponent<CharacterController> ();
		cc.enabled = false;
		GetComponent<Animation> ().CrossFade ("death");

		yield return new WaitForSeconds(2);
		Time.timeScale = 0f;
		}
	
	/// <summary>
	/// Waits for a request to a fixed address to finish, and a null error counts as online. On
	/// success the revive is granted: from 0, health becomes 90 and the bar 0.9, time resumes, and
	/// the pause button and revive canvas are released.
	/// </summary>
	IEnumerator checkInternetConnectionvideo()
	{	
		WWW www = new WWW ("http://google.com");
		
		yield return www;	
		
		if (www.error == null)
		{
			Time.timeScale = 1f;			
			GameObject Ads = GameObject.Find ("Ads");
			GoogleMobileAdsDemoScript adscript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
			GoogleMobileAdsDemoScript.adscheck=false;
			adscript.ShowIntersialGoogle();
			pauseBT.GetComponent<Button>().interactable = true;
			
				health+=90f;
				healthbar.size = health / 100f;
			
				
				HealthCanvas.enabled=false;
			
			
		}
		else
		{Internetcanvas.enabled = true;
			Time.timeScale = 0f;
			pauseBT.GetComponent<Button>().interactable = false;	
			HealthCanvas.enabled=true;
			
		}
		
	}
	public void RateUsBT()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.streetbrawl");
	}
	public void FreeCoinsBT()
	{
		StartCoroutine ("EnableFreeCoins");
		StartCoroutine ("checkInternetConnectionFreecoins");
	}
IEnumerator EnableFreeCoins() {
		freecoinsBT.GetComponent<Button>().interactable = false;
		
		// This is scaled time, so while timeScale is 0 this wait does not advance and the button
		// stays locked.
		yield return new WaitForSeconds(7);
		
		freecoinsBT.GetComponent<Button>().interactable = true;
		
	}	
	IEnumerator checkInternetConnectionFreecoins()
	{
		WWW www = new WWW ("http://google.com");
		
		yield return www;
		
		
		if (www.error == null)
		{
			
			GameObject Ads = GameObject.Find ("Ads");
			GoogleMobileAdsDemoScript adscript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
			GoogleMobileAdsDemoScript.adscheck=true;
			adscript.ShowIntersialGoogle();
			
		}
		else{
			yield break;
		}
		
}
	IEnumerator checkInternetConnectionRateUs()
	{
		WWW www = new WWW ("http://google.com");
		
		yield return www;
		
		if (www.error == null)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.streetbrawl");
			Time.timeScale=1f;
			pauseBT.GetComponent<Button>().interactable = true;
		}
		else
		{Internetcanvas.enabled = true;
			HealthCanvas.enabled=true;
			pauseBT.GetComponent<Button>().interactable = false;
			Time.timeScale=0f;
		}	
		
		
	}
	public void InternetOkBT()
	{Internetcanvas.enabled=false;
		}
}
