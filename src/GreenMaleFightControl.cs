/*
 * Lets an enemy fight a "Player"-tagged collider inside its trigger. OnTriggerEnter rolls ratio
 * once per entry and may start a looping punch animation. OnTriggerStay reads that ratio every
 * physics step: it either arms the right-hand collider and faces the player, or disarms the hand
 * and sends the enemy running. OnTriggerExit stops the punches, disarms the hand and restores
 * walking. The hand is found through the bone path built in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GreenMaleFightControl : MonoBehaviour {
	public int ratio;
	public float MaleHealth;
	bool fighting;
	public Scrollbar maleHealthBar;
	public Canvas maleHealthcanvas;
	string handPath;

	public bool IsFight=true;
	void Start () {
		maleHealthcanvas.enabled = false;
		// The path is parent name, own name, then the skeleton chain down to the right hand. If
		// any link is renamed, GameObject.Find returns null and the next line throws.
		handPath = transform.parent.gameObject.name + "/" + gameObject.name + "/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand";
		GameObject hand = GameObject.Find (handPath);
		// The fist stays harmless until OnTriggerStay arms it.
		hand.GetComponent<Collider> ().enabled = false;
	}

	public void OnTriggerEnter(Collider col) 
	{
		if (col.gameObject.tag == "Player") {
			// The integer form of Random.Range excludes the upper bound, so ratio is 1 to 9: the top
			// roll, 9, punches every 3 s and 8 every 0.2 s. The value persists and drives
			// OnTriggerStay.
			ratio = Random.Range (1, 10);
			if(ratio>=9)
			{
				StartCoroutine("DelayPunch");
			}else if(ratio==8)
			{
				StartCoroutine("DelayPunch1");
			}
		}
	}
	public void OnTriggerStay(Collider col) 
	{
		if (col.gameObject.tag == "Player") {
			maleHealthcanvas.enabled = true;
			GameObject hand = GameObject.Find (handPath);
			if (ratio>= 8) {
				fighting = true;
				if (fighting) {
					// Cancels a pending flee so its delayed return to walking cannot undo the
					// fight.
					StopCoroutine ("resetanim");
					hand.GetComponent<Collider> ().enabled = true;
					WanderMale wander = GetComponent<WanderMale> ();
					if (wander) {
						Vector3 targetPos = col.transform.position;
						targetPos.y = this.transform.position.y; //optional. only if you dont want this object to look upward when the target isnt at the same height
						transform.LookAt (targetPos);
						// With wandering off the enemy stops steering away; OnTriggerExit turns it
						// back on only when fighting was set.
						wander.enabled = false;

					}
				}
			} else if (ratio<=7) {
				hand.GetComponent<Collider> ().enabled = false;
				// resetanim makes the enemy run at speed 1 for 20 s, then walk at 0.3; it is
				// started again on every step while the player stays.
				StartCoroutine ("resetanim");
				fighting = false;
			}
		}
	}

	public void OnTriggerExit(Collider col) 
	{
		if (col.gameObject.tag == "Player") {
			// Stopping by name works because both loops were started by name.
			StopCoroutine("DelayPunch");
			StopCoroutine("DelayPunch1");
			maleHealthcanvas.enabled = false;
			GameObject hand = GameObject.Find (handPath);
			hand.GetComponent<Collider> ().enabled = false;
			if (fighting) {
				WanderMale wander = GetComponent<WanderMale> ();
				if (wander) {
					wander.enabled = true;
					wander.speed = .3f;
					GetComponent<Animation> ().Play ("walk");
					GetComponent<Animation> ().Stop ("punching");
				
				}
			}
		}
	}
	/// <summary>
	/// Clears IsFight for 3 s, then sets it again; ActiveCall is how it is started.
	/// </summary>
	IEnumerator ActiveMe()
	{
		IsFight = false;
		yield return new WaitForSeconds(3.0f);
		IsFight = true;
	}

	public void ActiveCall()
	{
		StartCoroutine ("ActiveMe");
	}
	IEnumerator resetanim() {	
		WanderMale wander = this.GetComponent<WanderMale> ();
		wander.enabled = true;
		wander.speed = 1f;
		this.GetComponent<Animation> ().Stop ("walk");
		this.GetComponent<Animation> ().Play ("run");
		yield return new WaitForSeconds (20);
		wander.enabled = true;
		wander.speed = .3f;
		this.GetComponent<Animation> ().Play ("walk");
		this.GetComponent<Animation> ().Stop ("run");
	}


	IEnumerator DelayPunch()
	{
		while (true) {
			// The wait comes first, so the first punch plays 3 s after entry, not at once.
			yield return new WaitForSeconds (3.0f);
			this.GetComponent<Animation> ().Play ("punching");
			this.GetComponent<Animation> ().Stop ("walk");
		} 
	}


	IEnumerator DelayPunch1()
	{
		while (true) {
			yield return new WaitForSeconds (.2f);
			this.GetComponent<Animation> ().Play ("punching");
			this.GetComponent<Animation> ().Stop ("walk");
		} 
	}
	public void MaleTakeDamage(float amount)
	{
		MaleHealth-=amount;
		// Health is on a 0 to 100 scale, so 90 remaining gives a bar size of 0.9.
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
