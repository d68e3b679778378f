/*
 * Groups the game's audio sources in one component that other scripts find by the ForSound object
 * or reach through Instance, then call to play or stop effects, music and engine loops. Awake
 * keeps the first copy as the static instance, destroys the GameObject of any later copy, and
 * marks the survivor to outlive scene loads. Each Play method first checks a PlayerPrefs flag:
 * clicks, hits, gunfire and helicopter sounds need CityTruck_Sound equal to 1, while background,
 * play-area and vehicle engine loops need CityTruck_Music equal to 1. The Stop methods skip the
 * flags, so stopping still works after a setting is switched off.
 */
using UnityEngine;

public class BGSound : MonoBehaviour {
	/// <summary>
	/// Set by the first Awake to run; every later copy sees it non-null and removes itself.
	/// </summary>
	static BGSound instance = null;
	public static BGSound Instance {
		get { return instance;}}
	public AudioSource BackGroundSound;
	public AudioSource PlayAreaSound;

	public AudioSource BTSound;
	public AudioSource[] ManHit;
	public AudioSource GirlHit;
	
	public AudioSource PistolSound;
	public AudioSource AK47Sound;
	public AudioSource RPGsound;
	public AudioSource ShotgunSound;
	public AudioSource MachinegunSound;
	public AudioSource CarEngineClip;
	public AudioSource TruckEngineClip;
	public AudioSource BikeEngineClip;

	public AudioSource helicopterclip;
	public AudioSource helicopterblast;
	public AudioSource helicopterShoot;
	void Awake (){
		// A second copy returns here before DontDestroyOnLoad, so only the first survives scene
		// changes.
		if(instance != null && instance!=this){
			Destroy (this.gameObject);
			return;
		}
		else{
			instance=this;
		}
		DontDestroyOnLoad (this.gameObject);
	}
	public void BTEffect() {
		// Any stored value other than 1, including the 0 that GetInt returns for an unset key,
		// keeps the effect silent.
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		BTSound.Play ();
	}

	public void ManHitPlay() {
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		{
		// The int overload of Random.Range excludes its upper bound, so with four sources the
		// index runs 0 to 3; an empty array gives index 0 and the lookup throws.
		int index = Random.Range(0,ManHit.Length);
		ManHit[index].Play();
		}
	}
	public void ManHitStop() {
		// Only the source at index 3 is stopped, so ManHit needs at least four entries.
		ManHit[3].Stop ();
	}
	public void GirlHitPlay() {
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		GirlHit.Play ();
	}
	public void GirlHitStop() {
		GirlHit.Stop();
	}

	public void StartBKPlay () {
		if(PlayerPrefs.GetInt("CityTruck_Music")==1)
		BackGroundSound.Play ();
	}
	public void StartBKStop() {
		BackGroundSound.Stop();
	}
	public void PlayareaPlay () {
		if(PlayerPrefs.GetInt("CityTruck_Music")==1)
		PlayAreaSound.Play ();
	}
	public void PlayareaStop() {
		PlayAreaSound.Stop();
	}
	public void PistolPlay () {
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		PistolSound.Play (); 
	}
	public void AK47Play () {
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		AK47Sound.Play ();
	}
	public void RPGPlay () {
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		RPGsound.Play (); 
	}
	public void ShotGunPlay() {
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		ShotgunSound.Play (); 
	}
	public void MachineGunPlay() {
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		MachinegunSound.Play (); 
	}
	/// <summary>
	/// Engine loops are gated by the music flag, not the sound flag.
	/// </summary>
	public void TruckEnginePlay() {
		if(PlayerPrefs.GetInt("CityTruck_Music")==1)
		TruckEngineClip.Play (); 
	}
	public void TruckEngineStop() {
		TruckEngineClip.Stop ();
	}
	public void CarEnginePlay() {
		if(PlayerPrefs.GetInt("CityTruck_Music")==1)
		CarEngineClip.Play (); 
	}
	public void CarEngineStop() {
		CarEngineClip.Stop ();
	}
	public void BikeEnginePlay() {
		if(PlayerPrefs.GetInt("CityTruck_Music")==1)
		BikeEngineClip.Play (); 
	}
	public void BikeEngineStop() {
		BikeEngineClip.Stop ();
	}
	public void HelicopterPlay() {
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		helicopterclip.Play ();
	}
	public void HelicopterStop() {
		helicopterclip.Stop ();
	}
	public void HelicopterBlastPlay() {
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		helicopterblast.Play ();
	}
	public void HelicopterShootPlay() {
		if(PlayerPrefs.GetInt("CityTruck_Sound")==1)
		helicopterShoot.Play ();
	}
}
