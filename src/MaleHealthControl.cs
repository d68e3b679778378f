/*
 * Holds a 0 to 100 health value, shows it on a scrollbar as health divided by 100, and clamps it
 * after each hit.
 */
using UnityEngine;
using UnityEngine.UI;
public class MaleHealthControl : MonoBehaviour {
	public float MaleHealth;
	public Scrollbar maleHealthBar;
	void Start () {
		maleHealthBar.enabled = false;
	}
		public void MaleTakeDamage(float amount)
	{
		MaleHealth-=amount;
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
