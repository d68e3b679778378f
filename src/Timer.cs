/*
 * Counts the level time down every frame and shows it as minutes and seconds. At three seconds it
 * pauses the game and offers more time; a second expiry shows the loss canvas. The countdown lives
 * in a static field, so every scene sees the same value. TimeFull locks both answer buttons
 * briefly and, once an online check succeeds, resumes time and refills the timer to a cap chosen
 * by GRAND_LEVEL. NoBT shows the loss canvas directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
// This script controls the Timer count down.
// The game is lost if the timer reaches zero.

public class Timer : MonoBehaviour {

	/// <summary>
	/// Being static, it keeps its value across scene loads, and Start here does not reset it.
	/// </summary>
	public static float timer = 300f;        // The time remaining before the game is lost.
	string minsDisplay;    // A string to store the number of minutes to display.
	string secsDisplay;    // A string to store the number of seconds to display.
	public Text temp;      // Reference to the Text component that will display the countdown.
	public Canvas timesUpCanvas;
	public Canvas internetcanvas;
	public Canvas youlosscanvas;
	public Button PauseBT;
	public Button TimeYesBT;
	public Button TimeNoBT;
	/// <summary>
	/// Counts the frames on which timer was at or below three seconds. A value of 1 means the
	/// extra-time offer is up, and anything higher means the level is lost.
	/// </summary>
	int forgameovercanvas=0;

	void Start ()
	{
		timesUpCanvas.enabled = false;
		youlosscanvas.enabled = false; 
	}
	
	void Update ()
	{
		// Time.deltaTime is 0 while timeScale is 0, so the countdown freezes whenever the offer or
		// loss state has paused the game.
		timer -= Time.deltaTime;

		if (timer > 0)
		{
			minsDisplay = ((int)(timer / 60)).ToString ();

			secsDisplay = ((int)timer).ToString ();
			// Pads seconds below 10 with a zero. At 125.4, minutes is 2 and 125.4 is not above
			// 130, so the text reads 2:05. At 135.7 it reads 2:15.
			if(timer > (int.Parse (minsDisplay) * 60+10))
			{
				secsDisplay = (int)(timer - int.Parse (minsDisplay) * 60)+"";
			}
			else
			{
				secsDisplay = "0"+(int)(timer - int.Parse (minsDisplay) * 60)+"";
			}
		}

		temp.text = (minsDisplay + ":" + secsDisplay);


		if (timer <= 3)
		{
			forgameovercanvas++;
			if(forgameovercanvas==1)
			{
				// Raising timer to 4 lifts it out of this check while the offer shows. Time is
				// frozen, so it stays at 4 until TimeFull adds more, and the next drop to 3
				// reaches the loss branch.
				timer=4;
				Time.timeScale=0;
				PauseBT.GetComponent<Button>().interactable=false;
				timesUpCanvas.enabled = true;
				youlosscanvas.enabled = false;
			}
			else if(forgameovercanvas>1)
			{
				// Runs on any later frame at or below three seconds, and re-applies the loss state
				// every frame because time stays frozen.
				PauseBT.GetComponent<Button>().interactable=false;
				youlosscanvas.enabled = true;
				timesUpCanvas.enabled = false;
				Time.timeScale = 0;
			}
		}

	}

	public void TimeFull()
	{
		StartCoroutine ("EnableButton");
		StartCoroutine ("checkInternetConnectionvideo");

	}

	/// <summary>
	/// Also unlocks the answer buttons after the real-time delay, and requests an interstitial
	/// while the loss canvas shows.
	/// </summary>
	public void NoBT()
	{
		StartCoroutine ("EnableButton");
		youlosscanvas.enabled=true;
		GameObject Ads= GameObject.Find("Ads");
		GoogleMobileAdsDemoScript adscript=  Ads.GetComponent<GoogleMobileAdsDemoScript>();
		adscript.ShowIntersialGoogle();
	}


	/// <summary>
	/// Both answer buttons are locked for 4 seconds of real time, so they unlock while timeScale
	/// is 0.
	/// </summary>
	IEnumerator EnableButton()
	{
		TimeNoBT.GetComponent<Button>().interactable=false;
		TimeYesBT.GetComponent<Button>().interactable=false;
		yield return new WaitForSecondsRealtime (4f);
		TimeNoBT.GetComponent<Button>().interactable=true;
		TimeYesBT.GetComponent<Button>().interactable=true;
	}



	IEnumerator checkInternetConnectionvideo()
	{
		WWW www = new WWW("http://google.com");
		yield return www; 
		if (www.error == null) //CONNECTED
		{
			Time.timeScale=1;
		
			GameObject Ads= GameObject.Find("Ads");
			GoogleMobileAdsDemoScript adscript=  Ads.GetComponent<GoogleMobileAdsDemoScript>();
			// Set false here, while the shop's free-coins path sets it true.
			GoogleMobileAdsDemoScript.adscheck=false;
			adscript.ShowIntersialGoogle();

			// Each branch adds the level's cap and then clamps to it. With timer at 4, as the
			// offer leaves it, the result equals the cap: for level 2, 4 + 240 = 244, clamped to
			// 240. The caps range from 180 for level 3 to 600 for level 30.
			if(PlayerPrefs.GetInt("GRAND_LEVEL")==1)
			{
				timer = timer + 300f;
				if (timer > 300)
				{
					timer = 300;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==2)
			{
				timer = timer + 240f;
				if (timer > 240)
				{
					timer = 240;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==3)
			{
				timer = timer + 180f;
				if (timer > 180)
				{
					timer = 180;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==4)
			{
				timer = timer +240f;
				if (timer > 240)
				{
					timer = 240;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==5)
			{
				timer = timer + 240f;
				if (timer > 240)
				{
					timer = 240;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==6)
			{
				timer = timer + 240f;
				if (timer > 240)
				{
					timer = 240;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==7)
			{
				timer = timer + 300f;
				if (timer > 300)
				{
					timer = 300;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==8)
			{
				timer = timer + 300f;
				if (timer > 300)
				{
					timer = 300;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==9)
			{
				timer = timer + 300f;
				if (timer > 300)
				{
					timer = 300;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==10)
			{
				timer = timer + 360f;
				if (timer > 360)
				{
					timer = 360;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==11)
			{
				timer = timer + 360f;
				if (timer > 360)
				{
					timer = 360;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==12)
			{
				timer = timer + 360f;
				if (timer > 360)
				{
					timer = 360;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==13)
			{
				timer = timer + 360f;
				if (timer > 360)
				{
					timer = 360;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==14)
			{
				timer = timer + 360f;
				if (timer > 360)
				{
					timer = 360;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==15)
			{
				timer = timer + 360f;
				if (timer > 360)
				{
					timer = 360;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==16)
			{
				timer = timer + 360f;
				if (timer > 360)
				{
					timer = 360;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==17)
			{
				timer = timer + 360f;
				if (timer > 360)
				{
					timer = 360;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==18)
			{
				timer = timer + 360f;
				if (timer > 360)
				{
					timer = 360;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==19)
			{
				timer = timer +420f;
				if (timer > 420)
				{
					timer = 420;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==20)
			{
				timer = timer +420f;
				if (timer > 420)
				{
					timer = 420;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==21)
			{
				timer = timer + 420f;
				if (timer > 420)
				{
					timer = 420;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==22)
			{
				timer = timer + 480f;
				if (timer > 480)
				{
					timer = 480;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==23)
			{
				timer = timer + 480f;
				if (timer >480 )
				{
					timer = 480;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==24)
			{
				timer = timer + 480f;
				if (timer >480 )
				{
					timer = 480;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==25)
			{
				timer = timer + 480f;
				if (timer >480 )
				{
					timer = 480;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==26)
			{
				timer = timer + 480f;
				if (timer >480 )
				{
					timer = 480;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==27)
			{
				timer = timer + 540f;
				if (timer >540 )
				{
					timer = 540;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==28)
			{
				timer = timer + 540f;
				if (timer >540 )
				{
					timer = 540;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==29)
			{
				timer = timer + 540f;
				if (timer >540 )
				{
					timer = 540;
				}
			}
			else if(PlayerPrefs.GetInt("GRAND_LEVEL")==30)
			{
				timer = timer + 600f;
				if (timer >600 )
				{
					timer = 600;
				}
			}

			// Runs for every GRAND_LEVEL, including values outside 1–30 that match no branch and
			// leave timer unchanged.
			timesUpCanvas.enabled = false;
			PauseBT.GetComponent<Button>().interactable=true;
		}
		else
		{
			// Without a response the game stays paused, with the offer and a connection notice
			// shown. The answer buttons re-enable after EnableButton's delay, so TimeFull can be
			// called again.
			internetcanvas.enabled=true;
			timesUpCanvas.enabled = true;
			PauseBT.GetComponent<Button>().interactable=false;
			Time.timeScale=0;
		}

	}

	public void RateUsBT()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalnemex.grandcityauto");
	}
}
