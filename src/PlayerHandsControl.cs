/*
 * Handles the player's hand hitting characters tagged male, girl, police or zombie. Each hit finds
 * the character under its parent object by name and lowers its health through that character's
 * fight script; male, girl and zombie hits also show the character's canvas for five seconds. Hit
 * males and girls then run for 20 seconds. A character whose health reaches 0 or less plays its
 * death clip, loses its collider, adds one to GameHandle.KILL_TARGET, drops a money object and is
 * destroyed. The string fields only hold paths built during each call.
 */
using UnityEngine;
using System.Collections;

public class PlayerHandsControl : MonoBehaviour {
	string MyName;
	string girlname;
	string policename;
	string zombie;
	string malecanvas;
	string girlcanvas;
	string zombiecanvas;
	public GameObject money;


	/// <summary>
	/// Every character's canvas starts hidden. Paths with a leading slash match a root-level parent
	/// named MaleCharacter, GirlCharacter or ZombieCharacter.
	/// </summary>
	void Start()
	{
		foreach(GameObject go in 
		        GameObject.FindGameObjectsWithTag("male")) {
			malecanvas="/MaleCharacter/"+go.name+"/canvas";
			GameObject malecanvas1= GameObject.Find (malecanvas);
			if(malecanvas1)
			{
				Canvas malecanvasobj1 =malecanvas1.GetComponent<Canvas>();
			malecanvasobj1.enabled=false;
			}
		}
		
		foreach(GameObject go in 
		        GameObject.FindGameObjectsWithTag("girl")) {
			
			girlcanvas="/GirlCharacter/"+go.name+"/canvas";
			GameObject girlcanvas1= GameObject.Find (girlcanvas);
			Canvas girlcanvasobj1 =girlcanvas1.GetComponent<Canvas>();
			girlcanvasobj1.enabled=false;
		}
		
		
		
		foreach(GameObject go in 
		        GameObject.FindGameObjectsWithTag("zombie")) {
			zombiecanvas="/ZombieCharacter/"+go.name+"/canvas";
			GameObject zombiecanvas1= GameObject.Find (zombiecanvas);
			Canvas zombiecanvasobj1 =zombiecanvas1.GetComponent<Canvas>();
			zombiecanvasobj1.enabled=false;
		}
		
	}

	/// <summary>
	/// Damage per hit: male 10, girl 10, police 5, zombie 4.
	/// </summary>
	public void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "male") {
			MyName = "MaleCharacter/" + col.gameObject.name;
			GameObject male = GameObject.Find(MyName);

			// Find with a path searches the hierarchy, so the hit object must sit directly under
			// an object named MaleCharacter; its fight script holds the health read below.
			MaleFightControl malehealth=  male.GetComponent<MaleFightControl>();
			
			malecanvas="/MaleCharacter/"+col.gameObject.name+"/canvas";
			GameObject malecanvas1= GameObject.Find (malecanvas);
			Canvas malecanvasobj1 =malecanvas1.GetComponent<Canvas>();
			malecanvasobj1.enabled=true;
			
			StartCoroutine (disablemalecanvas (col.gameObject));
				col.GetComponent<Animation>().CrossFade("receive_punch");
				malehealth.MaleTakeDamage(10);
				GameObject Forsound = GameObject.Find ("ForSound");
				BGSound foraudio = Forsound.GetComponent<BGSound>();
				foraudio.ManHitPlay();
				// Runs on the hit male's own script and for him alone, so a hit on another male
				// neither redirects it nor, on death, stops it.
				malehealth.StartCoroutine (maleanim (col.gameObject));
				
				
				if(malehealth.MaleHealth <= 0f)
				{			
					
					malehealth.StopAllCoroutines();
					male.GetComponent<Animation>().CrossFade("death");
					// The body is pinned in place and its wandering stopped while the death clip
					// plays during the 2 seconds before it is destroyed.
					male.GetComponent<Rigidbody>().constraints =RigidbodyConstraints.FreezeAll;
					male.GetComponent<Rigidbody>().useGravity = false;
					WanderMale wander=male.GetComponent<WanderMale>();
					
					wander.enabled = false;
					   
					Destroy(male.GetComponent<CapsuleCollider>());
					GameHandle.KILL_TARGET ++;
					
					// The money appears 0.1 above the character's position at the moment of death.
					Vector3 downPos = new Vector3 (col.gameObject.transform.position.x,col.gameObject.transform.position.y+0.1f,col.gameObject.transform.position.z);
					Instantiate (money, downPos,Quaternion.identity);	
					Destroy(col.gameObject,2f);
					
				
				}
			
		
		   	}
		else if(col.gameObject.tag == "girl") {
			girlname = "GirlCharacter/" + col.gameObject.name;
			GameObject girl = GameObject.Find (girlname);
			GirlFightControl girlhealth = girl.GetComponent<GirlFightControl>();
			
				// Unlike males, damage and the flee start only while health is above 0. The death
				// check below still runs in the same call, so a hit that brings health to 0 also
				// kills her at once.
				if (girlhealth.GirlHealth >0f) {
					col.GetComponent<Animation>().CrossFade("receive_punch");
					girlhealth.girlTakeDamage(10);
					
					girlcanvas="/GirlCharacter/"+col.gameObject.name+"/canvas";
					GameObject girlcanvas1= GameObject.Find (girlcanvas);
					Canvas girlcanvasobj1 =girlcanvas1.GetComponent<Canvas>();
					girlcanvasobj1.enabled=true;
					
					StartCoroutine (disablegirlcanvas (col.gameObject));
					
					GameObject Forsound = GameObject.Find ("ForSound");
					BGSound foraudio = Forsound.GetComponent<BGSound>();
					foraudio.GirlHitPlay();
					girlhealth.StartCoroutine (girlanim (col.gameObject));
				}
				
				if(girlhealth.GirlHealth <= 0f) {		
					girlhealth.StopAllCoroutines();
					girl.GetComponent<Animation>().Play("death");
					girl.GetComponent<Rigidbody>().constraints =RigidbodyConstraints.FreezeAll;
					girl.GetComponent<Rigidbody>().useGravity = false; 
					WanderGirl wander=girl.GetComponent<WanderGirl>();
					wander.enabled = false;
					
					Destroy(girl.GetComponent<CapsuleCollider>());
					GameHandle.KILL_TARGET ++;
					
					Vector3 downPos = new Vector3 (col.gameObject.transform.position.x,col.gameObject.transform.position.y+0.1f,col.gameObject.transform.position.z);
					Instantiate (money, downPos,Quaternion.identity);
					Destroy(col.gameObject,2f);
					
					
				}
				
				
	
		   	}

		else if(col.gameObject.tag == "police") {
			
			policename = "police/" + col.gameObject.name;
			GameObject go = GameObject.Find (policename);
			PoliceFightControl policehealth = go.GetComponent<PoliceFightControl>();

				// Police show no canvas and do not flee; a hit only plays the punch clip and the
				// sound and deals 5 damage.
				col.GetComponent<Animation>().Play("receive_punch");
				policehealth.PoliceTakeDamage(5f);
			GameObject Forsound = GameObject.Find ("ForSound");
			BGSound foraudio = Forsound.GetComponent<BGSound>();
			foraudio.ManHitPlay();
				
				// On death the colliders are switched off and the object is destroyed at once, not
				// after 2 seconds as for the others; stoppunching is called on the fight script
				// first.
				if(policehealth.policehealth <= 0f) {
				policehealth.stoppunching();
					col.GetComponent<Animation>().Stop();
					col.GetComponent<Animation>().Play("death");
						col.gameObject.GetComponent<Rigidbody>().useGravity = false;

					Vector3 downPos = new Vector3 (col.gameObject.transform.position.x,col.gameObject.transform.position.y+0.1f,col.gameObject.transform.position.z);
					Instantiate (money, downPos, Quaternion.identity);
						go.GetComponent<Collider>().enabled = false;
						go.GetComponent<CapsuleCollider>().enabled = false;
					

					GameHandle.KILL_TARGET ++;
					Destroy(col.gameObject);	
					
					
				}
				
			
		   	}

		else if(col.gameObject.tag == "zombie") {
			zombie = "ZombieCharacter/" + col.gameObject.name;
			GameObject go = GameObject.Find (zombie);
			ZombieFightControl zombiehealth = go.GetComponent<ZombieFightControl>();
			
			zombiecanvas="/ZombieCharacter/"+col.gameObject.name+"/canvas";
			GameObject zombiecanvas1= GameObject.Find (zombiecanvas);
			Canvas zombiecanvasobj1 =zombiecanvas1.GetComponent<Canvas>();
			zombiecanvasobj1.enabled=true;

			StartCoroutine (disablezombiecanvas (col.gameObject));
			
				// Zombies get no sound and no flee, only the canvas and 4 damage.
				zombiehealth.ZombieTakeDamage(4f);
				
				if(zombiehealth.ZombieHealth <= 0f) {
					go.GetComponent<Animation>().Play("death");
					go.GetComponent<Rigidbody>().constraints =RigidbodyConstraints.FreezeAll;
					go.GetComponent<Rigidbody>().useGravity = false;
					WanderZombie wander=go.GetComponent<WanderZombie>();
					wander.enabled = false;
					Destroy(go.GetComponent<CapsuleCollider>());

					// Besides the body collider, the sphere colliders on the ZombieTrigger child
					// and on the right-hand bone are removed, so neither trigger fires during the
					// 2 seconds before the object is destroyed.
					string triggerPath= "ZombieCharacter/"+col.gameObject.name+"/ZombieTrigger";
					GameObject trigger = GameObject.Find (triggerPath);
					Destroy(trigger.GetComponent<SphereCollider>());
				

					string handPath= "ZombieCharacter/"+col.gameObject.name+"/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand";
					GameObject hand = GameObject.Find (handPath);
					Destroy(hand.GetComponent<SphereCollider>());

						GameHandle.KILL_TARGET ++;
				   	    Destroy(col.gameObject,2f);
					
				
				}
				
		   	}

	}
			
	/// <summary>
	/// Waits 0.5 s so the receive_punch clip can start, then switches from walk to run at speed 0.8
	/// for 20 s and back to walk at 0.4. Each hit starts another copy: with hits at 0 s and 10 s,
	/// the first copy returns her to walking at 20.5 s, while the second keeps running until 30.5
	/// s.
	/// </summary>
	IEnumerator girlanim(GameObject tempgirl) {
		yield return new WaitForSeconds(0.5f);
		girlname = "GirlCharacter/" + tempgirl.name;
		GameObject go2 = GameObject.Find (girlname);
		WanderGirl wander=go2.GetComponent<WanderGirl>();
		tempgirl.GetComponent<Animation>().Stop("walk");
		tempgirl.GetComponent<Animation>().CrossFade("run");
		wander.speed=0.8f;
		
		yield return new WaitForSeconds(20f);
		wander.speed=0.4f;
		tempgirl.GetComponent<Animation>().CrossFade("walk");
		tempgirl.GetComponent<Animation>().Stop("run");
		
	}
	/// <summary>
	/// Same as girlanim, for males, with a run speed of 0.9.
	/// </summary>
	IEnumerator maleanim(GameObject tempmale) {
		yield return new WaitForSeconds(0.5f);
		MyName = "MaleCharacter/" + tempmale.name;
		GameObject go = GameObject.Find (MyName);
		WanderMale wander=go.GetComponent<WanderMale>();
		tempmale.GetComponent<Animation>().Stop("walk");
		tempmale.GetComponent<Animation>().CrossFade("run");
		wander.speed=0.9f;
		
		yield return new WaitForSeconds(20f);
		wander.speed=0.4f;
		tempmale.GetComponent<Animation>().CrossFade("walk");
		tempmale.GetComponent<Animation>().Stop("run");
		
	}
	/// <summary>
	/// After 5 s hides the canvas of every male, not just the one hit, so if male A is hit at 0 s
	/// and male B at 4 s, both canvases close at 5 s.
	/// </summary>
	IEnumerator disablemalecanvas(GameObject tempG)
	{yield return new WaitForSeconds(5);
		foreach(GameObject go in 
		        GameObject.FindGameObjectsWithTag("male")) {
			malecanvas="/MaleCharacter/"+go.name+"/canvas";
			GameObject malecanvas1= GameObject.Find (malecanvas);
			Canvas malecanvasobj1 =malecanvas1.GetComponent<Canvas>();
			malecanvasobj1.enabled=false;
		}
	}
	/// <summary>
	/// Same as disablemalecanvas, for girls.
	/// </summary>
	IEnumerator disablegirlcanvas(GameObject tempgirl)
	{yield return new WaitForSeconds(5);
		foreach(GameObject go in 
		        GameObject.FindGameObjectsWithTag("girl")) {
			
			girlcanvas="/GirlCharacter/"+go.name+"/canvas";
			GameObject girlcanvas1= GameObject.Find (girlcanvas);
			Canvas girlcanvasobj1 =girlcanvas1.GetComponent<Canvas>();
			girlcanvasobj1.enabled=false;
		}
	}
	/// <summary>
	/// Same, for zombies.
	/// </summary>
	IEnumerator disablezombiecanvas(GameObject tempZombie)
	{yield return new WaitForSeconds(5);
		foreach(GameObject go in 
		        GameObject.FindGameObjectsWithTag("zombie")) {
			zombiecanvas="/ZombieCharacter/"+go.name+"/canvas";
			GameObject zombiecanvas1= GameObject.Find (zombiecanvas);
			Canvas zombiecanvasobj1 =zombiecanvas1.GetComponent<Canvas>();
			zombiecanvasobj1.enabled=false;
		}
	}
}
