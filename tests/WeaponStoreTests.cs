using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class WeaponStoreTests {
	static ShopManager Store () {
		Engine.Reset ();
		new GameObject ("ForSound").AddComponent<BGSound> ().BTSound = new GameObject ("BTSound").AddComponent<AudioSource> ();
		new GameObject ("Ads").AddComponent<GoogleMobileAdsDemoScript> ();
		GameObject go = new GameObject ("WeaponStore");
		ShopManager shop = go.AddComponent<ShopManager> ();
		shop.totalmoney = shop.PistolText = shop.RifileText = shop.RPGtext = shop.ShotgunText = shop.MachineText = go.AddComponent<Text> ();
		shop.conformCanvas = go.AddComponent<Canvas> ();
		Engine.Frame (1f / 30);
		return shop;
	}

	[Fact]
	public void YesBuysThePistolOnlyWhenTheMoneyCoversIt () {
		ShopManager shop = Store ();
		PlayerPrefs.SetInt ("Total_Money", 5000);
		shop.PistolClick ();
		shop.YesBT ();
		Assert.Equal (2900, PlayerPrefs.GetInt ("Total_Money"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PISTOL_PURCHASE"));

		shop = Store ();
		PlayerPrefs.SetInt ("Total_Money", 2000);
		shop.PistolClick ();
		shop.YesBT ();
		Assert.Equal (2000, PlayerPrefs.GetInt ("Total_Money"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PISTOL_PURCHASE"));
		Assert.True (shop.conformCanvas.enabled);
	}
}
