/*
 * Acts as an enemy's fist. Any trigger contact with a "Player"-tagged collider rolls a punch or a
 * knockdown and damages the object named MainPlayer through PlayerDamage. A knockdown runs
 * FallingAnim, which takes the player off physics and input for 5.5 s. After every contact, health
 * at or below zero reloads the Main scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MaleHandControl : MonoBehaviour {
	int roll;
	private GameObject TempPlayer;

	public Button kickBT;
	public Button PunchBT;
	public Button jumpBT;
	public Button DownBT;
	public GameObject joystick;

	string handPath;

	public void OnTriggerEnter(Collider col) 
	{

		// These lookups run for any collider, before the tag check.
		GameObject go = GameObject.Find ("MainPlayer");
		PlayerDamage ps = go.GetComponent<PlayerDamage> ();
		handPath = transform.parent.gameObject.name + "/" + gameObject.name;
		GameObject go1 = GameObject.Find (handPath);
		pizzaMaleFightControl pf = go1.GetComponent<pizzaMaleFightControl>();

		if (col.gameObject.tag == "Player") {
			TempPlayer = col.gameObject;
			// roll is 1 to 9. Values 1 to 8 are a punch costing 1 health; 9 is a knockdown
			// costing 5.
			roll = Random.Range (1, 10);
			if (roll < 9) {
				TempPlayer.GetComponent<Animation> ().Stop ();
				col.GetComponent<Animation> ().Play ("receive_punch");

				ps.TakeDamage (1);

			} else if (roll >= 9) {

				// Snaps the player to a fixed height and moves it 0.075 along z.
				TempPlayer.transform.position = new Vector3 (TempPlayer.transform.position.x,-6.8303f ,TempPlayer.transform.position.z+ 0.075f);

			FallingAnim1 ();
			ps.TakeDamage (5);


		}
			}

		if (ps.health <= 0.0f) {
			Application.LoadLevel ("Main");


		}
	}


	IEnumerator FallingAnim()
	{
		GameObject go1 = GameObject.Find ("MainPlayer");
		go1.GetComponent<Collider>().enabled = false;
		// Gravity goes off along with the collider, so the body does not drop while it cannot
		// touch the ground.
		go1.GetComponent<Rigidbody> ().useGravity = false;
		go1.GetComponent<CharacterController>().enabled = false;
		kickBT.GetComponent<Button>().interactable = false;
		PunchBT.GetComponent<Button>().interactable = false;
		jumpBT.GetComponent<Button>().interactable = false;
		DownBT.GetComponent<Button>().interactable = false;
		joystick.SetActive (false);
		TempPlayer.GetComponent<Animation> ().Play ("fall");
		yield return new WaitForSeconds (2.5f);

		TempPlayer.GetComponent<Animation> ().Play ("getting_up");
		// 2.5 s of falling plus 3 s of getting up gives 5.5 s with no controls.
		yield return new WaitForSeconds (3f);

		go1.GetComponent<Collider>().enabled = true;
		go1.GetComponent<CharacterController>().enabled = true;
		go1.GetComponent<Rigidbody> ().useGravity = true;
		joystick.SetActive (true);
		kickBT.GetComponent<Button>().interactable = true;
		PunchBT.GetComponent<Button>().interactable = true;
		jumpBT.GetComponent<Button>().interactable = true;
		DownBT.GetComponent<Button>().interactable = true;
	}

	public void FallingAnim1()
	{
		StartCoroutine ("FallingAnim");
	}
}
