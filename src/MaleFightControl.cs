/*
 * Gives a pedestrian health, a fleeing reaction and a death when it is struck by an "ENEMY"-tagged
 * body while MapHandle.MeDrive is set. Each hit plays a sound, deals 10 damage, shows the
 * pedestrian's canvas and hides every pedestrian canvas 5 s later. At zero health the pedestrian
 * freezes, drops money, counts a kill and is destroyed after 3 s. InAirAnim separately spins and
 * lifts the object for half a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MaleFightControl : MonoBehaviour {
	public int ratio;
	public float MaleHealth;
	public Scrollbar maleHealthBar;
	public Canvas maleHealthcanvas;
	string malecanvas;
	public GameObject money;
	public bool IsFight=true;
	bool CarInAir;
	// Use this for initialization
	void Start () {
		// Each object tagged "male" needs a parent named MaleCharacter at the root and a child
		// named canvas. Otherwise Find returns null and the next line throws.
		GameObject[] males =GameObject.FindGameObjectsWithTag("male") ;
		foreach(GameObject male in males )
		{
		malecanvas = "/MaleCharacter/"+ male.name +"/canvas";
		GameObject canvasObject = GameObject.Find (malecanvas);
		Canvas c = canvasObject.GetComponent<Canvas> ();
		c.enabled = false;
		}
	}


	// Update is called once per frame
	void Update () {
		if (CarInAir)
		{
			// These steps are per frame, not per second: 0.5 s at 60 fps is about 30 frames, which
			// gives about 3 units of rise and 60 degrees per axis.
			transform.Rotate (2f, 2f, 2f);
			transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);  
		}
	}

	public void InAirAnim()
	{
		CarInAir = true;
		StartCoroutine (CarInAirAnimStop());
	}

	IEnumerator CarInAirAnimStop()
	{
		yield return new WaitForSeconds (0.5f);
		CarInAir = false;
		// Once the flag is cleared the spin stops and the rotation is reset to identity.
		transform.rotation = Quaternion.Euler (0,0,0);
	}



	public void OnCollisionEnter(Collision col) 
	{
		if (col.gameObject.tag == "ENEMY" && MapHandle.MeDrive) {

			GameObject soundObject = GameObject.Find ("ForSound");
			BGSound sound = soundObject.GetComponent<BGSound> ();
			sound.ManHitPlay ();
			StartCoroutine ("maleDeath");

			malecanvas = "/MaleCharacter/" + gameObject.name + "/canvas";
			GameObject canvasObject = GameObject.Find (malecanvas);
			Canvas c = canvasObject.GetComponent<Canvas> ();
			c.enabled = true;
			// At 100 starting health the tenth hit reaches 0 and enters the death branch.
			MaleTakeDamage (10.0f);
			StartCoroutine(disablemalecanvas(col.gameObject));

			if (MaleHealth <= 0.0f) {
				StopCoroutine ("maleDeath");
				GetComponent<Animation>().Play ("death");
				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePosition |
				RigidbodyConstraints.FreezeRotationY |
				RigidbodyConstraints.FreezeRotationZ | 
					RigidbodyConstraints.FreezeRotationX;
				GetComponent<Rigidbody> ().useGravity = false;
				WanderMale wander = GetComponent<WanderMale> ();
				wander.enabled = false;
				// With the capsule gone, the body takes no more hits through it.
				Destroy (GetComponent<CapsuleCollider>());
				GameHandle.KILL_TARGET++;
				Vector3 pos = new Vector3 (transform.position.x, transform.position.y + 0.1f, transform.position.z);
				Instantiate (money, pos, Quaternion.identity);
				Destroy (gameObject, 3f);
			}

		}
	}

	IEnumerator maleDeath()
	{
		GetComponent<Animation>().CrossFade ("death");
		yield return new WaitForSeconds (2.50f);
		// The lookup needs a parent named MaleCharacter.
		string MyName = "MaleCharacter/" + gameObject.name;
		GameObject go1 = GameObject.Find (MyName);
		WanderMale wander = go1.GetComponent<WanderMale> ();
		GetComponent<Animation>().Stop ("walk");
		GetComponent<Animation>().CrossFade ("run");
		wander.speed = 0.9f;
		// The pedestrian flees at speed 0.9 for 20 s, then walks again at 0.4.
		yield return new WaitForSeconds (20);
		wander.speed = .4f;
		GetComponent<Animation>().CrossFade ("walk");
		GetComponent<Animation>().Stop ("run");
	}



	IEnumerator disablemalecanvas(GameObject tempG)
	{
		yield return new WaitForSeconds (5.0f);
		// Every pedestrian's canvas is hidden, not just the one that was hit.
		GameObject[] males =GameObject.FindGameObjectsWithTag("male") ;
		foreach(GameObject male in males )
		{
		malecanvas = "/MaleCharacter/"+ male.name +"/canvas";
		GameObject canvasObject = GameObject.Find (malecanvas);
		Canvas c = canvasObject.GetComponent<Canvas> ();
		c.enabled = false;
		}
	}
	public void MaleTakeDamage(float amount)
	{
		MaleHealth-=amount;
		maleHealthBar.size =  MaleHealth / 100.0f;
		if(MaleHealth < 0.0f)
		{
			MaleHealth = 0;
		}else if(MaleHealth > 100.0f)
		{
			MaleHealth = 100;
		}
	}
}
