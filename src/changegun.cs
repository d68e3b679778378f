/*
 * Shows one of five gun images at a time, with that gun's saved ammo count and a lock overlay when
 * it is not purchased. Start resets the selection to the pistol, and Update keeps the bullet text
 * in step with whichever image is enabled. rightclick and leftclick step the selection by one and
 * write its index to the "gun" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class changegun : MonoBehaviour {
	public RawImage[] gun;
	public RawImage LockImge;
	public Text bullet;
	void Start () {
		gun [0].enabled = true;
		gun [1].enabled = false;
		gun [2].enabled = false;
		gun [3].enabled = false;
		gun [4].enabled = false;

		// A missing purchase key reads as 0 from PlayerPrefs.GetInt, so an unset gun shows as
		// locked.
		if (PlayerPrefs.GetInt ("PISTOL_PURCHASE") == 0) 
		{
			LockImge.enabled=true;

		}
		else
		{
			LockImge.enabled=false;
		}
		// Overwrites any saved choice, so the stored index always starts at 0 on this screen.
		PlayerPrefs.SetInt ("gun", 0); 
	}

	// Update is called once per frame
	void Update () 
	{
		// Rebuilt every frame, so changes to the stored count appear at once; the first enabled
		// image in index order picks the key.
		if (gun [0].enabled) {
			bullet.text = "" + PlayerPrefs.GetInt ("PISTOL_AMO");
		} 
		else if (gun [1].enabled) {
			bullet.text = "" + PlayerPrefs.GetInt ("SHOTGUN_AMO");
		} 
		else if (gun [2].enabled) {
			bullet.text = "" + PlayerPrefs.GetInt ("MACHINEGUN_AMO");
		} 
		else if (gun [3].enabled) {
			bullet.text = "" + PlayerPrefs.GetInt ("AK47_AMO");
		} 
		else if (gun [4].enabled) {
			bullet.text = "" + PlayerPrefs.GetInt ("RPG_AMO");

		}
	}
	public void FindSoundObj ()
	{
		GameObject soundObject = GameObject.Find("ForSound");
		BGSound sound=soundObject.GetComponent<BGSound>();
		sound.BTEffect();
	}
	public void rightclick()
	{
		
		FindSoundObj ();
		// Steps forward without wrapping: from image 4 no branch matches, so only the click sound
		// plays. Each step stores the new index and sets the lock from that gun's _PURCHASE key.
		if (gun [0].enabled) {			
	
			gun [0].enabled = false;
			gun [1].enabled = true;
			gun [2].enabled= false;
			gun [3].enabled= false;
			gun [4].enabled= false;
			PlayerPrefs.SetInt ("gun", 1); 
			// For example, moving from pistol to shotgun stores 1 and shows the lock if
			// SHOTGUN_PURCHASE is 0 or unset.
			if (PlayerPrefs.GetInt ("SHOTGUN_PURCHASE") == 0) 
			{
				LockImge.enabled=true;
				
			}
			else
			{
				LockImge.enabled=false;
			}
		}
		else if (gun [1].enabled) {			
			
			gun [0].enabled = false;
			gun [1].enabled = false;
			gun [2].enabled= true;
			gun [3].enabled= false;
			gun [4].enabled= false;
			PlayerPrefs.SetInt ("gun", 2); 
			if (PlayerPrefs.GetInt ("MACHINEGUN_PURCHASE") == 0) 
			{
				LockImge.enabled=true;
				
			}
			else
			{
				LockImge.enabled=false;
			}
		}
		else if (gun [2].enabled) {			
			
			gun [0].enabled = false;
			gun [1].enabled = false;
			gun [2].enabled= false;
			gun [3].enabled= true;
			gun [4].enabled= false;
			PlayerPrefs.SetInt ("gun", 3); 
			if (PlayerPrefs.GetInt ("AK47_PURCHASE") == 0) 
			{
				LockImge.enabled=true;
				
			}
			else
			{
				LockImge.enabled=false;
			}
		}
		else if (gun [3].enabled) {			
			
			gun [0].enabled = false;
			gun [1].enabled = false;
			gun [2].enabled= false;
			gun [3].enabled= false;
			gun [4].enabled= true;
			PlayerPrefs.SetInt ("gun", 4);  
			if (PlayerPrefs.GetInt ("RPG_PURCHASE") == 0) 
			{
				LockImge.enabled=true;
				
			}
			else
			{
				LockImge.enabled=false;
			}
		}	
	}
	public void leftclick()
	{

		FindSoundObj ();
		// Steps back without wrapping; from image 0 only the click sound plays.
		if (gun [4].enabled) {
			gun [0].enabled = false;
			gun [1].enabled = false;
			gun [2].enabled= false;
			gun [3].enabled= true;
			gun [4].enabled= false;
			PlayerPrefs.SetInt ("gun", 3);  
			if (PlayerPrefs.GetInt ("AK47_PURCHASE") == 0) 
			{
				LockImge.enabled=true;
				
			}
			else
			{
				LockImge.enabled=false;
			}
		}
		else if (gun [3].enabled) {
			gun [0].enabled = false;
			gun [1].enabled = false;
			gun [2].enabled= true;
			gun [3].enabled= false;
			gun [4].enabled= false;
			PlayerPrefs.SetInt ("gun", 2); 
			if (PlayerPrefs.GetInt ("MACHINEGUN_PURCHASE") == 0) 
			{
				LockImge.enabled=true;			
			}
			else
			{
				LockImge.enabled=false;
			}
		}
		else if (gun [2].enabled) {			
			
			gun [0].enabled = false;
			gun [1].enabled = true;
			gun [2].enabled= false;
			gun [3].enabled= false;
			gun [4].enabled= false;
			PlayerPrefs.SetInt ("gun", 1); 
			if (PlayerPrefs.GetInt ("SHOTGUN_PURCHASE") == 0) 
			{
				LockImge.enabled=true;				
			}
			else
			{
				LockImge.enabled=false;
			}
		}
		else if (gun [1].enabled) {
			gun [0].enabled = true;
			gun [1].enabled = false;
			gun [2].enabled= false;
			gun [3].enabled= false;
			gun [4].enabled= false;	
			PlayerPrefs.SetInt ("gun", 0); 
			if (PlayerPrefs.GetInt ("PISTOL_PURCHASE") == 0) 
			{
				LockImge.enabled=true;				
			}
			else
			{
				LockImge.enabled=false;
			}
		}
	}
}
