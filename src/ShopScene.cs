/*
 * Drives a level-select screen. On start it seeds progress in PlayerPrefs on the first run, hides
 * the lock image of each unlocked level and fills in earned stars. Its public methods act as UI
 * button handlers. Progress lives in PlayerPrefs: "unlockLevel" limits which levels can load,
 * "StarScore"+n holds the stars for level n, and "GRAND_LEVEL" records the chosen level, which
 * Timer later reads to pick its extra time. Each handler plays the click effect through
 * FindSoundObj before it loads a scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopScene : MonoBehaviour {

	/// <summary>
	/// Holds one lock image per level, indexed from zero, so locks[i] covers level i+1. It needs at
	/// least as many entries as the stored unlockLevel.
	/// </summary>
	public RawImage[] locks;
	/// <summary>
	/// Holds one star container per level, indexed like locks. The first Transform found under each
	/// one is the container itself, and the entries after it need a RawImage.
	/// </summary>
	public Transform[] StarsC;
	public List<Transform> StarPoints;
	private Transform[] Star_objs;
	public Texture starT;
	public Animation panel1;
	public Animation panel2;

	public Button right;//Secound Panel Right Button
	public Button left;//Secound Panel Left Button
	public Button FreeBT;//For Free Coins


	void Start()
	{
		// The key "123456" works as a first-run marker. While it reads 0, which is the PlayerPrefs
		// default for a missing key, level 1 is unlocked, and writing 100 stops this block from
		// running again.
		if(PlayerPrefs.GetInt("123456")==0) {
			PlayerPrefs.SetInt("unlockLevel", 1);
			PlayerPrefs.SetInt("123456", 100);
		}
		GameObject Ads= GameObject.Find("Ads");
		GoogleMobileAdsDemoScript adscript=  Ads.GetComponent<GoogleMobileAdsDemoScript>();
		// Both passes read unlockLevel, so the first-run seeding must come first. Otherwise a
		// fresh install would loop zero times, leaving every lock shown and no stars.
		hideUnlockedLocks();
		setStars();
	}

	/// <summary>
	/// Disables the first unlockLevel lock images. For unlockLevel 3, locks[0], locks[1] and
	/// locks[2] are hidden and the rest stay visible.
	/// </summary>
	void hideUnlockedLocks()
	{
		int unlock = PlayerPrefs.GetInt("unlockLevel");

		for(int i=0;i<unlock;i++)
		{
			locks[i].enabled=false;
		}
	}

	/// <summary>
	/// For each unlocked level i+1, gathers the Transforms under StarsC[i] and sets the first
	/// StarScore(i+1) star images to the starT texture.
	/// </summary>
	void setStars()
	{
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		for(int i=0;i<unlock;i++)
		{ 
			Star_objs=StarsC[i].GetComponentsInChildren<Transform>();
			StarPoints=new List<Transform>();
			foreach(Transform t in Star_objs)
			{
				// This compares against this component's own transform, not StarsC[i]. The
				// container, which GetComponentsInChildren returns first, therefore stays at
				// StarPoints[0].
				if(t!=transform)
				{
					Star_objs=StarsC[i].GetComponentsInChildren<Transform>();
					StarPoints.Add(t);
				}
			}
			int starCount =PlayerPrefs.GetInt("StarScore"+(i+1));
			for(int j=0;j<starCount;j++)
			{
				// The +1 skips the container at index 0. A stored score of 2 textures
				// StarPoints[1] and StarPoints[2], so a score must not exceed that level's number
				// of star children.
				StarPoints[j+1].gameObject.GetComponent<RawImage>().texture=starT;
			}

		}
	}

	/// <summary>
	/// Needs a GameObject named "ForSound" that carries BGSound. Every button handler calls this
	/// first, so the click effect starts before the scene changes.
	/// </summary>
	public void FindSoundObj()
	{
		GameObject soundObject= GameObject.Find("ForSound");
		BGSound sound= soundObject.GetComponent<BGSound>();
		sound.BTEffect();
	}

	public void ShopBT()
	{
		FindSoundObj();
		Application.LoadLevel("WeaponStore");
	}

	public void BackBT()
	{
		FindSoundObj();
		GameObject Ads= GameObject.Find("Ads");
		GoogleMobileAdsDemoScript adscript=  Ads.GetComponent<GoogleMobileAdsDemoScript>();
		adscript.ShowIntersialGoogle();
		SceneManager.LoadScene("ChooseChar");
	}

	public void Level_1()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 1);
		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// Each handler up to Level_30 follows this shape. GRAND_LEVEL is written before the unlock
	/// check, so pressing a locked level still changes the stored choice. Loading opens only when
	/// unlockLevel is at least the level number.
	/// </summary>
	public void Level_2()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 2);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=2)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_3()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 3);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=3)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_4()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 4);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=4)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_5()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 5);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=5)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_6()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 6);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=6)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_7()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 7);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=7)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_8()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 8);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=8)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_9()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 9);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=9)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_10()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 10);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=10)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_11()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 11);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=11)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_12()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 12);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=12)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_13()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 13);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=13)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_14()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 14);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=14)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_15()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 15);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=15)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_16()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 16);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=16)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_17()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 17);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=17)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_18()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 18);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=18)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_19()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 19);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=19)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_20()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 20);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=20)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_21()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 21);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=21)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_22()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 22);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=22)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_23()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 23);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=23)
		{
			Application.LoadLevel("Loading");
		}
	}

	public void Level_24()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 24);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=24)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_25()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 25);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=25)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_26()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 26);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=26)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_27()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 27);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=27)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_28()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 28);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=28)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_29()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 29);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=29)
		{
			Application.LoadLevel("Loading");
		}
	}
	public void Level_30()
	{
		FindSoundObj();
		PlayerPrefs.SetInt("GRAND_LEVEL", 30);
		int unlock = PlayerPrefs.GetInt("unlockLevel");
		if(unlock>=30)
		{
			Application.LoadLevel("Loading");
		}
	}

	/// <summary>
	/// Runs the cooldown and the connectivity check side by side as coroutines started by name, so
	/// these strings must match the method names below.
	/// </summary>
	public void FreeCoinsBT()
	{
		FindSoundObj();
		StartCoroutine("EnableFreecoinsBT");
		StartCoroutine("checkInternetConnectionFreeApp");
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so the 7-second cooldown stretches if Time.timeScale is
	/// lowered and never ends while it is 0.
	/// </summary>
	IEnumerator EnableFreecoinsBT()
	{
		FreeBT.GetComponent<Button>().interactable=false;
		yield return new WaitForSeconds (7f);
		FreeBT.GetComponent<Button>().interactable=true;
	}

	/// <summary>
	/// Treats any error-free response from the fixed address as being online. Only then does it
	/// show the interstitial and set the static adscheck flag to true; Timer sets this flag to
	/// false on its own ad path.
	/// </summary>
	IEnumerator checkInternetConnectionFreeApp()
	{
		WWW www = new WWW("http://google.com");
		yield return www; 
		if (www.error == null) //CONNECTED
		{
			GameObject Ads= GameObject.Find("Ads");
			GoogleMobileAdsDemoScript adscript=  Ads.GetComponent<GoogleMobileAdsDemoScript>();
			adscript.ShowIntersialGoogle();
			GoogleMobileAdsDemoScript.adscheck=true;
		}
	}

	/// <summary>
	/// Plays the forward clips on both panels and enables only the left arrow, so the two arrows
	/// alternate. The clip names must exist on each Animation component.
	/// </summary>
	public void RightBT()
	{
		panel1.Play("panel1For");
		panel2.Play("panel2For");
		right.enabled=false;
		left.enabled=true;
	}
	public void LeftBT()
	{
		panel1.Play("panel1Back");
		panel2.Play("panel2bach");
		right.enabled=true;
		left.enabled=false;
	}
}
