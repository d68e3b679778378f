/*
 * Counts down enemyDamage from 50 on each collision with a playerbullet-tagged object, shows the
 * new value in Enemytext and removes that bullet.
 */
using UnityEngine;
using UnityEngine.UI;


public class EnemyDamage : MonoBehaviour {
    public Text Enemytext;
    public int enemyDamage = 50;


    public void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "playerbullet") {
            enemyDamage = enemyDamage - 1;

            Enemytext.text = string.Empty + enemyDamage;
            Destroy(col.gameObject);

        }




    }
}
