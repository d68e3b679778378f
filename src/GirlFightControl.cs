/*
 * Lowers the girl's health by each hit, sets her bar to health/100, then clamps health to 0..100.
 */
using UnityEngine;
using UnityEngine.UI;
public class GirlFightControl : MonoBehaviour {
	public float GirlHealth;
	public Scrollbar girlHealthBar;
	public void girlTakeDamage(float amount)
	{
		GirlHealth-=amount;
		girlHealthBar.size =  GirlHealth / 100.0f;
		if(GirlHealth < 0.0f)
		{
			GirlHealth = 0;
		}else if(GirlHealth > 100.0f)
		{
			GirlHealth = 100;
		}
	}
}
