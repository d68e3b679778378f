/*
 * Runs the weapon shop, keeping the balance and inventory in PlayerPrefs rather than in fields:
 * Total_Money, a 0/1 purchase flag for each weapon and an ammo count for each. Buying a weapon
 * takes two steps: a weapon button, only while that weapon is unowned, stores its code 1 to 5 in
 * conform and shows the confirm canvas, and YesBT then checks the flag and balance again before it
 * takes the price and sets the flag. Ammo buttons buy at once, taking a fixed price and adding a
 * fixed number of rounds. Update copies the balance and ammo counts into the labels every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager: MonoBehaviour {

	/// <summary>
	/// One-time weapon unlock prices, in the same units as Total_Money.
	/// </summary>
	int PistolPrice=2100;
	int ShotGunPrice=2500;
	int Ak47Price=3000;
	int MachinegunPrice=3500;
	int RocketlauncharPrice=4000;

	/// <summary>
	/// Ammo pack prices; the matching methods add 5, 15, 25, 50, 2 and 1 rounds.
	/// </summary>
	int PistolamoPrice=100;
	int ShotGunamoPrice=300;
	int Ak47AmoPrice=500;
	int MachigunAmoPrice=1000;
	int RpgAmoPrice=200;
	int GranadeAmoPrice=200;
	
	public Text totalmoney;
	public Text PistolText;
	public Text RifileText;
	public Text RPGtext;
	public Text ShotgunText;
	public Text MachineText;
	public Canvas conformCanvas;
	/// <summary>
	/// Which weapon the confirm dialog is for: 1 pistol, 2 shotgun, 3 AK47, 4 machine gun, 5 rocket
	/// launcher; 0 until a weapon button is pressed.
	/// </summary>
	int conform;
	
	void Start () {
		// The dialog starts hidden; only the weapon click methods show it.
		conformCanvas.enabled=false;
	}
	void Update () {
		// Reading PlayerPrefs every frame keeps the labels in step with any purchase within a
		// frame; the grenade count has no label here.
		totalmoney.text = "" + PlayerPrefs.GetInt ("Total_Money");
		PistolText.text = "" + PlayerPrefs.GetInt("PISTOL_AMO");
		RifileText.text = "" + PlayerPrefs.GetInt("AK47_AMO");
		RPGtext.text = "" + PlayerPrefs.GetInt("RPG_AMO");
		ShotgunText.text = "" + PlayerPrefs.GetInt("SHOTGUN_AMO");
		MachineText.text = "" + PlayerPrefs.GetInt("MACHINEGUN_AMO");
		
	}
	/*-----bt soud effect-----*/
	public void FindSoundObj()
	{
		GameObject SoundObje =  GameObject.Find("ForSound");
		BGSound Snd = SoundObje.GetComponent<BGSound>(); 
		Snd.BTEffect();
	}
	
	public void YesBT()
	{  
		// The click sound plays whenever the weapon is unowned, even if the balance check then
		// fails; with 2000 against the 2100 pistol price the dialog stays open and nothing is
		// taken.
		if(conform==1){

			if(PlayerPrefs.GetInt ("PISTOL_PURCHASE")==0)
			{
				FindSoundObj();
				if(PlayerPrefs.GetInt ("Total_Money") >= PistolPrice){
					conformCanvas.enabled=false;
					// With 5000 saved, 5000 - 2100 stores 2900, and the flag set to 1 stops the
					// pistol button opening the dialog again.
					int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
					totalmoney1 -= PistolPrice;
					PlayerPrefs.SetInt ("Total_Money", totalmoney1);
					PlayerPrefs.SetInt ("PISTOL_PURCHASE", 1);
				}}
		}

		else if(conform==2){
			if(PlayerPrefs.GetInt ("SHOTGUN_PURCHASE")==0)
			{
				FindSoundObj();
				if(PlayerPrefs.GetInt ("Total_Money") >= ShotGunPrice){
					conformCanvas.enabled=false;
					int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
					totalmoney1 -= ShotGunPrice;
					PlayerPrefs.SetInt ("Total_Money", totalmoney1);
					PlayerPrefs.SetInt ("SHOTGUN_PURCHASE", 1);
				}}
		}

		
		
		
		
		
		
		
		
		else if(conform==3){
			if(PlayerPrefs.GetInt ("AK47_PURCHASE")==0)
			{
				FindSoundObj();
				if(PlayerPrefs.GetInt ("Total_Money") >= Ak47Price){
					conformCanvas.enabled=false;
					int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
					totalmoney1 -= Ak47Price;
					PlayerPrefs.SetInt ("Total_Money", totalmoney1);
					PlayerPrefs.SetInt ("AK47_PURCHASE", 1);
				}}
		}
		
		else if(conform==4){
			if(PlayerPrefs.GetInt ("MACHINEGUN_PURCHASE")==0)
			{
				FindSoundObj();
				if(PlayerPrefs.GetInt ("Total_Money") >= MachinegunPrice){
					conformCanvas.enabled=false;
					int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
					totalmoney1 -= MachinegunPrice;
					PlayerPrefs.SetInt ("Total_Money", totalmoney1);
					PlayerPrefs.SetInt ("MACHINEGUN_PURCHASE", 1);
				}}
		}
		
		else if(conform==5){
			if(PlayerPrefs.GetInt ("RPG_PURCHASE")==0)
			{
				FindSoundObj();
				if(PlayerPrefs.GetInt ("Total_Money") >= RocketlauncharPrice){
					conformCanvas.enabled=false;
					int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
					totalmoney1 -= RocketlauncharPrice;
					PlayerPrefs.SetInt ("Total_Money", totalmoney1);
					PlayerPrefs.SetInt ("RPG_PURCHASE", 1);
				}}
		}
		
		
		// An interstitial follows every Yes press, whether or not a purchase went through.
		GameObject Gob = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript GomA = Gob.GetComponent<GoogleMobileAdsDemoScript>();
		GomA.ShowIntersialGoogle();
		
	}
	
	public void NoBT()
	{
		// conform keeps its last value here; the next weapon click overwrites it before YesBT can
		// run.
		conformCanvas.enabled=false;
		GameObject Gob = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript GomA = Gob.GetComponent<GoogleMobileAdsDemoScript>();
		GomA.ShowIntersialGoogle();
	}

	public void PistolClick () {
		// Owned weapons ignore the click, so the dialog never opens for them.
		if(PlayerPrefs.GetInt ("PISTOL_PURCHASE")==0){
			conform = 1;
			conformCanvas.enabled=true;}
	}
	public void ShotGunClick() {
		if(PlayerPrefs.GetInt ("SHOTGUN_PURCHASE")==0){
			conform = 2;
			conformCanvas.enabled=true;}
	}
	public void AK47Click () {
		if(PlayerPrefs.GetInt ("AK47_PURCHASE")==0){
			conform = 3;
			conformCanvas.enabled=true;}
	}
	public void MachineGunClick () {
		if(PlayerPrefs.GetInt ("MACHINEGUN_PURCHASE")==0)
		{
			conform = 4;
			conformCanvas.enabled=true;}
	}
	public void RocketLauncherClick () {
		if(PlayerPrefs.GetInt ("RPG_PURCHASE")==0)
		{
			conform = 5;
			conformCanvas.enabled=true;}
	}
	public void PistolAmo () {
		// Ammo skips the confirm dialog; with 250 saved the pack costs 100, leaving 150 and adding
		// 5 to PISTOL_AMO.
		if(PlayerPrefs.GetInt ("Total_Money") >= PistolamoPrice){
			FindSoundObj();
			int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
			totalmoney1 -= PistolamoPrice;
			PlayerPrefs.SetInt ("Total_Money", totalmoney1);
			PlayerPrefs.SetInt ("PISTOL_AMO", (PlayerPrefs.GetInt("PISTOL_AMO")+5));
		}
	}
	public void ShotGunAmo () {
		if(PlayerPrefs.GetInt ("Total_Money") >= ShotGunamoPrice){
			FindSoundObj();
			int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
			totalmoney1 -= ShotGunamoPrice;
			PlayerPrefs.SetInt ("Total_Money", totalmoney1);
			PlayerPrefs.SetInt ("SHOTGUN_AMO", (PlayerPrefs.GetInt("SHOTGUN_AMO")+15));
		}
	}
	public void AK47Amo () {
		if(PlayerPrefs.GetInt ("Total_Money") >= Ak47AmoPrice){
			FindSoundObj();
			int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
			totalmoney1 -= Ak47AmoPrice;
			PlayerPrefs.SetInt ("Total_Money", totalmoney1);
			PlayerPrefs.SetInt ("AK47_AMO", (PlayerPrefs.GetInt("AK47_AMO")+25));
		}
	}
	public void MachineGunAmo () {
		if(PlayerPrefs.GetInt ("Total_Money") >= MachigunAmoPrice){
			FindSoundObj();
			int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
			totalmoney1 -= MachigunAmoPrice;
			PlayerPrefs.SetInt ("Total_Money", totalmoney1);
			// The dearest pack, 1000 for 50 rounds.
			PlayerPrefs.SetInt ("MACHINEGUN_AMO", (PlayerPrefs.GetInt("MACHINEGUN_AMO")+50));
		}
	}
	public void RPGAmo () {
		if(PlayerPrefs.GetInt ("Total_Money") >= RpgAmoPrice){
			FindSoundObj();
			int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
			totalmoney1 -= RpgAmoPrice;
			PlayerPrefs.SetInt ("Total_Money", totalmoney1);
			PlayerPrefs.SetInt ("RPG_AMO", (PlayerPrefs.GetInt("RPG_AMO")+2));
		}
	}
	public void GranadeAmo () {
		if(PlayerPrefs.GetInt ("Total_Money") >= GranadeAmoPrice){
			FindSoundObj();
			int totalmoney1 = PlayerPrefs.GetInt ("Total_Money");
			totalmoney1 -= GranadeAmoPrice;
			PlayerPrefs.SetInt ("Total_Money", totalmoney1);
			// GRANADE_AMO is only stored here, as Update has no label for it.
			PlayerPrefs.SetInt ("GRANADE_AMO", (PlayerPrefs.GetInt("GRANADE_AMO")+1));
		}
	}

}
