/*
 * Runs a menu screen with a settings canvas. It shows and stores the music and sound preferences
 * as 0/1 PlayerPrefs values, and drives the BGSound object that Start finds by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashHandle : MonoBehaviour {

	public Canvas MainMenu;
	public Canvas SetingMenu;

	public RawImage M_on_img;
	public RawImage M_off_img;
	public RawImage S_on_img;
	public RawImage S_off_img;

	private BGSound SoundObject;





	void Start()
	{
		// The settings canvas starts hidden, and SettingClick and SetingClose swap it with the
		// main menu.
		SetingMenu.enabled=false;
		GameObject Sound  =GameObject.Find ("ForSound");
		SoundObject=Sound.GetComponent<BGSound>();
		SoundCheck();
	}

	void SoundCheck()
	{
		// A missing key reads 0, so music starts switched off until the player turns it on.
		// PlayareaStop runs in both branches.
		if(PlayerPrefs.GetInt("CityTruck_Music")==0)
		{
			M_on_img.enabled=false;
			M_off_img.enabled=true;
			SoundObject.StartBKStop();
			SoundObject.PlayareaStop();

		}
		else{
			M_on_img.enabled=true;
			M_off_img.enabled=false;
			SoundObject.StartBKPlay();
			SoundObject.PlayareaStop();
		}


		// The sound setting only swaps icons here and makes no call into BGSound.
		if(PlayerPrefs.GetInt("CityTruck_Sound")==0)
		{
			S_on_img.enabled=false;
			S_off_img.enabled=true;
		}
		else{
			S_on_img.enabled=true;
			S_off_img.enabled=false;
		}
	}

	public void SettingClick()
	{
		SoundObject.BTEffect();
		MainMenu.enabled=false;
		SetingMenu.enabled=true;
	}

	public void SetingClose()
	{
		SoundObject.BTEffect();
		SetingMenu.enabled=false;
		MainMenu.enabled=true;
	}

	public void MusicOnClick()
	{
		SoundObject.BTEffect();
		// Acts only when the stored value differs, so pressing the same button again only replays
		// the click effect.
		if(PlayerPrefs.GetInt("CityTruck_Music")==0)
		{
			M_on_img.enabled=true;
			M_off_img.enabled=false;
			PlayerPrefs.SetInt("CityTruck_Music",1);
			SoundObject.StartBKPlay();

		}
	}

	public void MusicOffClick()
	{
		SoundObject.BTEffect();
		// Checks for exactly 1, the value that MusicOnClick writes.
		if(PlayerPrefs.GetInt("CityTruck_Music")==1)
		{
			M_on_img.enabled=false;
			M_off_img.enabled=true;
			PlayerPrefs.SetInt("CityTruck_Music",0);
			SoundObject.StartBKStop();
		}
	}

	/// <summary>
	/// This stores the preference. The click's own BTEffect plays only if sound was already on,
	/// as BGSound reads the setting before this method changes it.
	/// </summary>
	public void SoundOnClick()
	{
		SoundObject.BTEffect();
		if(PlayerPrefs.GetInt("CityTruck_Sound")==0)
		{
			S_on_img.enabled=true;
			S_off_img.enabled=false;
			PlayerPrefs.SetInt("CityTruck_Sound",1);
		}
	}

	public void SoundOffClick()
	{
		SoundObject.BTEffect();
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		{
			S_on_img.enabled=false;
			S_off_img.enabled=true;
			PlayerPrefs.SetInt("CityTruck_Sound",0);
		}
	}



	public void PrivacyPolicyClick()
	{
		Application.OpenURL("http://3dgamax.com/3DDalnemex_Privacy_policy.php");
	}





}
