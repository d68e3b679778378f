/*
 * Drives whole game flows through Play's scripted commands and checks the outcome: a hand strike
 * that finishes a weakened male enemy, and an AK47 bought in the shop and then picked with the
 * in-level gun switcher.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SlipTests {
	[Fact]
	public void APunchThatKillsAMaleCountsTheKill () {
		Play.Level (1);
		// Health is first set to 10 so that the single hand trigger is enough to kill Male_1.
		Play.Run ("set Male_1 MaleFightControl.MaleHealth 10", "trigger MainPlayer/Hands Male_1");
		Assert.Equal (1f, GameHandle.KILL_TARGET);
		Assert.True (Play.Get<Canvas> ("Male_1/canvas").enabled);
		// Waiting 2.1 seconds lets Male_1 be removed and a money pickup be spawned in its place.
		Play.Run ("wait 2.1");
		Assert.Null (GameObject.Find ("Male_1"));
		Assert.NotNull (GameObject.Find ("Money(Clone)"));
	}

	[Fact]
	public void TheAk47ShowsItsOwnRoundsAndNoLock () {
		Play.Start ();
		Play.Run ("click ChooseLevel ChooseLevel.PlayBT", "click ChooseCharacter ChooseCharacter.PoliceChar", "click ShopScene ShopScene.ShopBT",
			"pref Total_Money 3500", "click ShopManager ShopManager.AK47Click", "click ShopManager ShopManager.YesBT", "click ShopManager ShopManager.AK47Amo",
			"click WeaponControlCanvas WeaponControlCanvas.BackBT", "click ShopScene ShopScene.Level_1", "wait 0.1");
		// Three right clicks leave the gun pref at 3, where the AK47's 25 rounds show and its lock
		// image is hidden.
		Play.Run ("click changegun changegun.rightclick", "click changegun changegun.rightclick", "click changegun changegun.rightclick");
		Assert.Equal (3, PlayerPrefs.GetInt ("gun"));
		Assert.Equal ("25", Play.Get<Text> ("changegun/bullet").text);
		Assert.False (Play.Get<RawImage> ("changegun/LockImge").enabled);
	}
}
