/*
 * Makes an officer shoot from a trigger volume. While the player stays inside, or an ENEMY-tagged
 * collider while MapHandle.MeDrive is true, the gun is shown, Wander is switched off and the
 * officer turns toward player. GoBullet fires one bullet and holds fireCooldown at 1 for 1.2
 * seconds. Leaving the trigger hides the gun, goes back to walking and turns Wander on again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoliceShoot : MonoBehaviour {

    public GameObject player;
    public GameObject police;
	public GameObject gun;
	public Animation policeshooting;
	public GameObject bullet;
    public Transform bulletPOS;
    /// <summary>
    /// 0 when ready to fire, 1 while GoBullet waits out its 1.2 seconds.
    /// </summary>
    int fireCooldown = 0;




    void Start () {
		gun.SetActive(false);
	}

    public void OnTriggerStay(Collider col) {

        if (col.gameObject.tag == "Player") {
            gun.SetActive(true);
            Wander wander = police.GetComponent<Wander>();
            wander.enabled = false;
            Vector3 target = player.transform.position;
            target.y = this.transform.position.y;
            police.transform.LookAt(target);
            // StartCoroutine runs GoBullet until its first yield, so fireCooldown is already 1 before
            // the next stay call. This limits firing to one bullet per 1.2 seconds.
            if (fireCooldown == 0) {
                StartCoroutine("GoBullet");
                policeshooting.GetComponent<Animation>().Play("shooting");
            }
        }
        else if (col.gameObject.tag == "ENEMY" && MapHandle.MeDrive == true) {
            gun.SetActive(true);
            Wander wander = police.GetComponent<Wander>();
            wander.enabled = false;
            Vector3 target = player.transform.position;
            target.y = this.transform.position.y;
            police.transform.LookAt(target);
            if (fireCooldown == 0) {
                StartCoroutine("GoBullet");
                policeshooting.GetComponent<Animation>().Play("shooting");
            }
        }
    }

    public void OnTriggerExit(Collider col) {
        // The officer is set upright at this trigger's yaw in degrees, which turns with him.
        police.transform.rotation = Quaternion.Euler(0, this.transform.eulerAngles.y, 0);
        if (col.gameObject.tag == "Player") {
            gun.SetActive(false);
            Wander wander = police.GetComponent<Wander>();
            policeshooting.GetComponent<Animation>().Stop("shooting");
            policeshooting.GetComponent<Animation>().Play("walk");
            wander.enabled = true;
        }
        else if (col.gameObject.tag == "ENEMY"&& MapHandle.MeDrive == true) {
            gun.SetActive(false);
            Wander wander = police.GetComponent<Wander>();
            policeshooting.GetComponent<Animation>().Stop("shooting");
            policeshooting.GetComponent<Animation>().Play("walk");
            wander.enabled = true;
        }
    }

	IEnumerator GoBullet(){
		GameObject newBullet = Instantiate (bullet, bulletPOS.transform.position, bulletPOS.transform.rotation);
		// A single small push along the bullet's own forward, applied once at spawn.
		newBullet.GetComponent<Rigidbody>().AddForce (newBullet.transform.forward*0.5f);

        fireCooldown = 1;

        yield return new WaitForSeconds (1.2f);
        GameObject go = GameObject.Find("ForSound");
        BGSound bs = go.GetComponent<BGSound>();
        // The pistol sound plays when the cooldown ends, 1.2 seconds after the bullet appears.
        bs.PistolPlay();
        fireCooldown = 0;
    }





    }
