/*
 * Drives a police officer's close-range reaction to the player, and holds its health. Touching the
 * player shows the officer's canvas and disables the collider on its shootTrigger child. It also
 * halts Wander, turns the officer to the player and starts a punch loop, and leaving undoes these.
 * PoliceTakeDamage lowers health and scales the bar, and stoppunching lets other scripts end the
 * loop. InAirAnim lifts and spins the officer for half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PoliceFightControl : MonoBehaviour {

    private string shootTriggerPath;
    public float policehealth;
    public Scrollbar policehealthbar;
    public Canvas policecanvas;

    private bool CarInAir = false;

    void Start () {
        policecanvas.enabled = false;
    }

    void Update () {
        if (CarInAir == true) {
            // Steps are per frame, not per second. At 60 frames a second, the half-second flight
            // gives about 30 steps: roughly 3 units up and 60 degrees on each axis.
            this.transform.Rotate(2.0F, 2.0f, 2.0f);
            this.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1F, transform.position.z);

        }

    }


    public void InAirAnim() {
        CarInAir = true;
        StartCoroutine(CarInAirAnimStop());

    }

    IEnumerator CarInAirAnimStop() {
        yield return new WaitForSeconds(0.5f);
        CarInAir = false;
        // Rotation goes back to upright, but the height gained is kept.
        this.transform.rotation = Quaternion.Euler(0, 0, 0);
    }


    public void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "Player") {
            policecanvas.enabled = true;
            shootTriggerPath = this.transform.parent.gameObject.name + "/" + this.gameObject.name + "/shootTrigger";
            GameObject shootTrigger = GameObject.Find(shootTriggerPath);
            shootTrigger.GetComponent<Collider>().enabled = false;

            Wander wander = GetComponent<Wander>();
            // Punching starts only with a Wander present and health above 0. It is started by name
            // so that StopCoroutine("PunchAnim") can end it.
            if ((wander)&& policehealth>0) {
                StartCoroutine("PunchAnim");
            }
        }
    }

    public void OnCollisionStay(Collision col) {
        if (col.gameObject.tag == "Player") {
            policecanvas.enabled = true;
            Wander wander = GetComponent<Wander>();
            if ((wander)) {
                GetComponent<Animation>().Stop("walk");
                GetComponent<Animation>().Stop("shooting");
                wander.enabled = false;
                shootTriggerPath = this.transform.parent.gameObject.name + "/" + this.gameObject.name + "/shootTrigger";
                GameObject shootTrigger = GameObject.Find(shootTriggerPath);
                shootTrigger.GetComponent<Collider>().enabled = false;
                Vector3 target = col.transform.position;
                // The target takes the officer's own height, so LookAt turns only around the
                // vertical axis.
                target.y = transform.position.y;
                this.transform.LookAt(target);

            }
        }
    }

    public void OnCollisionExit(Collision col) {

        // The officer is set upright, turned to the yaw in degrees of the body it touched.
        this.transform.rotation = Quaternion.Euler(0, col.transform.eulerAngles.y, 0);
        // Only the player leaving restores the canvas, trigger, clips and Wander; the rotation
        // above applies to any body.
        if (col.gameObject.tag == "Player") {
            policecanvas.enabled = false;
            Wander wander = GetComponent<Wander>();
            if ((wander)) {
                shootTriggerPath = this.transform.parent.gameObject.name + "/" + this.gameObject.name + "/shootTrigger";
                GameObject shootTrigger = GameObject.Find(shootTriggerPath);
                shootTrigger.GetComponent<Collider>().enabled = true;
                StopCoroutine(("PunchAnim"));
                GetComponent<Animation>().Play("shooting");
                GetComponent<Animation>().Play("walk");
                wander.enabled = true;
            }
        }
    }

    /// <summary>
    /// Plays cross_punch once a second until stopped by name on exit or through stoppunching.
    /// </summary>
    IEnumerator PunchAnim() {
        while (true) {
            this.GetComponent<Animation>().Play("cross_punch");
            yield return new WaitForSeconds(1.0f);
        }
    }

    public void PoliceTakeDamage(float amount) {
        policehealth -= amount;

        // The bar is set before clamping: 100 minus 8 gives 92 and a size of 0.92. A negative
        // amount raises health, capped at 100.
        policehealthbar.size = policehealth / 100;

        if (policehealth < 0.0f) {
            policehealth = 0.0f;
        }
        else if (policehealth > 100) {
            policehealth = 100;
        }

    }
    public void stoppunching() {
        StopCoroutine("PunchAnim");
    }
}
