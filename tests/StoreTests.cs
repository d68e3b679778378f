/*
 * Tests the shop reached from the start screen: weapon purchase through the confirm canvas, ammo
 * purchase against the money pref, and the weapon screen's model carousel and panel switching.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests {
	/// <summary>
	/// Starts a game, walks through the level and police character choices into the shop, then sets
	/// Total_Money to the given amount.
	/// </summary>
	static void Store (int money) {
		Play.Start ();
		Play.Run ("click ChooseLevel ChooseLevel.PlayBT", "click ChooseCharacter ChooseCharacter.PoliceChar", "click ShopScene ShopScene.ShopBT", "pref Total_Money " + money);
	}

	[Fact]
	public void YesBuysAWeaponOnlyWhenTheMoneyCoversIt () {
		Store (5000);
		Play.Run ("click ShopManager ShopManager.PistolClick");
		Assert.True (Play.Get<Canvas> ("ShopManager/conformCanvas").enabled);
		Play.Run ("click ShopManager ShopManager.YesBT");
		// 5000 minus the 2900 left means the pistol costs 2100.
		Assert.Equal (2900, PlayerPrefs.GetInt ("Total_Money"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PISTOL_PURCHASE"));
		Assert.Equal ("2900", Play.Get<Text> ("ShopManager/totalmoney").text);
		// Once the pistol is owned, clicking it again no longer opens the confirm canvas.
		Play.Run ("click ShopManager ShopManager.PistolClick");
		Assert.False (Play.Get<Canvas> ("ShopManager/conformCanvas").enabled);

		Store (2000);
		Play.Run ("click ShopManager ShopManager.PistolClick", "click ShopManager ShopManager.YesBT");
		// 2000 is below the 2100 price, so money and the purchase flag stay unchanged and the
		// canvas stays open.
		Assert.Equal (2000, PlayerPrefs.GetInt ("Total_Money"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PISTOL_PURCHASE"));
		Assert.True (Play.Get<Canvas> ("ShopManager/conformCanvas").enabled);
		Play.Run ("click ShopManager ShopManager.NoBT");
		Assert.False (Play.Get<Canvas> ("ShopManager/conformCanvas").enabled);
	}

	[Fact]
	public void AmmoIsBoughtOnlyWhenTheMoneyCoversItsPrice () {
		Store (1100);
		Play.Run ("click ShopManager ShopManager.MachineGunAmo", "click ShopManager ShopManager.MachineGunAmo", "click ShopManager ShopManager.PistolAmo");
		// Two machine gun ammo buys and one pistol ammo buy use up all 1100.
		Assert.Equal (0, PlayerPrefs.GetInt ("Total_Money"));
		Assert.Equal ("50", Play.Get<Text> ("ShopManager/MachineText").text);
		Assert.Equal ("5", Play.Get<Text> ("ShopManager/PistolText").text);
	}

	[Fact]
	public void WeaponScreenStepsThroughTheModelsAndSwitchesPanels () {
		Store (0);
		Assert.True (Play.Said ("ad asked for: hide top banner"));
		// Going left from the first model wraps round to gunmodel4; the two right clicks then step
		// 4 to 0 to 1.
		Play.Run ("click WeaponControlCanvas WeaponControlCanvas.leftarrow");
		Assert.True (Play.Find ("gunmodel4").activeSelf);
		Assert.False (Play.Find ("gunmodel0").activeSelf);
		Play.Run ("click WeaponControlCanvas WeaponControlCanvas.rigtharrow", "click WeaponControlCanvas WeaponControlCanvas.rigtharrow");
		Assert.True (Play.Find ("gunmodel1").activeSelf);
		Play.Run ("click WeaponControlCanvas WeaponControlCanvas.AmmoBT");
		Assert.Equal ("amoOPEN", Play.Get<Animation> ("WeaponControlCanvas/ammo").clip);
		// Opening the ammo panel hides the current model, and reopening the weapon panel shows
		// gunmodel0 again.
		Assert.False (Play.Find ("gunmodel1").activeSelf);
		Play.Run ("click WeaponControlCanvas WeaponControlCanvas.WeaponBT");
		Assert.Equal ("weaponOpen", Play.Get<Animation> ("WeaponControlCanvas/weapon").clip);
		Assert.True (Play.Find ("gunmodel0").activeSelf);
		Play.Run ("click WeaponControlCanvas WeaponControlCanvas.BackBT");
		Assert.Equal ("ChooseLevel", Engine.scene);
	}
}
