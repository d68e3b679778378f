/*
 * Applies a punch to the player when a Player-tagged collider enters this trigger. It then reads
 * the player's health to knock them down, or to open the low-health and game-over canvases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GivePunchDamage : MonoBehaviour {

    /// <summary>
    /// The last Player-tagged collider to enter, kept for the fall and get-up coroutine.
    /// </summary>
    GameObject tempplayer;


    public void OnTriggerEnter(Collider col) {

        GameObject go = GameObject.Find("MainPlayer");
        PlayerDamage pd = go.GetComponent<PlayerDamage>();

        if (col.gameObject.tag == "Player") {
            tempplayer = col.gameObject;
            col.GetComponent<Animation>().Play("receive_punch");
            pd.TakeDamage(4.0f);

        }
        // These checks run on every entry, whatever the tag. Health from 45 to 50 inclusive knocks
        // the player down, and they get up 2 seconds later.
        if (pd.health <= 50.0f && pd.health >= 45.0f) {
            StartCoroutine("playerfall_gettingupanim");
        }
        else if (pd.health <= 6.0f) {
            // forgameovercanvas1 gives one reprieve. The first drop to 6 or less sets health to 7,
            // just above the limit, stops scaled time and shows HealthCanvas. The next drop shows
            // the loss canvas.
            if (pd.forgameovercanvas1 == 0) {
                pd.forgameovercanvas1 = 1;

                pd.health = 7.0f;
                Time.timeScale = 0.0f;
                pd.pauseBT.GetComponent<Button>().interactable = false;
                pd.HealthCanvas.enabled = true;
                pd.YouLossCanvas.enabled = false;

            }
            else if (pd.forgameovercanvas1 == 1) {

                pd.YouLossCanvas.enabled = true;
                pd.HealthCanvas.enabled = false;
                pd.EnableGameOverCanvas();
            }


        }
        else if (pd.health <= 0.0f) {
            pd.EnableGameOverCanvas();


        }
    }
    IEnumerator playerfall_gettingupanim() {
        tempplayer.GetComponent<Animation>().CrossFade("fall");
        yield return new WaitForSeconds(2.0f);
        tempplayer.GetComponent<Animation>().CrossFade("getting_up");


    }
}
