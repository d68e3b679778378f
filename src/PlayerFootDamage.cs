/*
 * Plays the receive_punch clip whenever a collider tagged police enters this trigger.
 */
using UnityEngine;

public class PlayerFootDamage : MonoBehaviour {

	public void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="police")
		{
			GetComponent<Animation> ().Play ("receive_punch");
		}
	}
}
