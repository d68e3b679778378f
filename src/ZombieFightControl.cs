/*
 * Lowers the zombie's health by each hit, sets its bar to health/100, then clamps health within
 * 0..100.
 */
using UnityEngine;
using UnityEngine.UI;
public class ZombieFightControl : MonoBehaviour {
	public float ZombieHealth;
	public Scrollbar zombieHealthBar;
	public void ZombieTakeDamage(float amount)
	{
		ZombieHealth-=amount;
		zombieHealthBar.size =  ZombieHealth / 100.0f;
		if(ZombieHealth < 0.0f)
		{
			ZombieHealth = 0;
		}else if(ZombieHealth > 100.0f)
		{
			ZombieHealth = 100;
		}
	}
}
