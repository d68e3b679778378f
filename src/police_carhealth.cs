/*
 * Handles an officer struck by an ENEMY-tagged body while MapHandle.MeDrive is true. It plays a
 * hit sound, crossfades to death and back, shows the officer's canvas for 5 seconds and takes 8
 * health through PoliceFightControl. Start hides every police canvas first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class police_carhealth : MonoBehaviour {
    string policecanvas;
    string policename;

    void Start () {
        foreach (GameObject police in GameObject.FindGameObjectsWithTag("police")) {
            policecanvas = "/police/" + police.name + "/policecanvas";
            GameObject canvasObject = GameObject.Find(policecanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = false;

        }

    }

    public void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "ENEMY"&& MapHandle.MeDrive == true) {
            GameObject go = GameObject.Find("ForSound");
            BGSound bs = go.GetComponent<BGSound>();
            bs.ManHitPlay();


            // Despite the name, the coroutine crossfades back to walk after 2.5 seconds, so the
            // hit is a knockdown.
            StartCoroutine("policeDeathAnim");
            policecanvas = "/police/" + gameObject.name + "/policecanvas";
            GameObject canvasObject = GameObject.Find(policecanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = true;
            StartCoroutine(disablepolicecanvas(gameObject));
            // The officer is found again by its path under the root police to reach
            // PoliceFightControl; each hit takes 8, as with a foot hit.
            policename = "/police/" + gameObject.name;
            GameObject go1 = GameObject.Find(policename);
            PoliceFightControl pc1 = go1.GetComponent<PoliceFightControl>();

            pc1.PoliceTakeDamage(8);

        }
    }
    IEnumerator policeDeathAnim() {
        GetComponent<Animation>().CrossFade("death");
        yield return new WaitForSeconds(2.5f);
        GetComponent<Animation>().CrossFade("walk");


    }
    IEnumerator disablepolicecanvas(GameObject tempmale) {
        yield return new WaitForSeconds(5);
        // After 5 seconds every active officer's canvas is hidden, not only this one.
        foreach (GameObject police in GameObject.FindGameObjectsWithTag("police")) {
            policecanvas = "/police/" + police.name + "/policecanvas";
            GameObject canvasObject = GameObject.Find(policecanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = false;

        }

    }
    

}
