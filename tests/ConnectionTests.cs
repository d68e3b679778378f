/*
 * Three scenarios check that the ad-paid actions only act when online. Each one loads a scene
 * through Play, drives it with script lines, switches the connection with Play.Online and asserts
 * on static and component state. Free coins asks for no ad offline, but online it raises adscheck
 * and asks for an interstitial. The timer test refills an expired timer, then lets it expire again
 * and expects a loss with time stopped. The revive test expects ninety health, then a loss that
 * halts time only after the death animation.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The connection checks, online through a loopback server and offline with nothing listening.
/// </summary>
public class ConnectionTests {
	[Fact]
	public void FreeCoinsRaisesAdscheckAndAsksForAnAdOnlyOnline () {
		Play.Start ();
		Play.Run ("click ChooseLevel ChooseLevel.Freecoins", "wait 0.1");
		Assert.False (GoogleMobileAdsDemoScript.adscheck);
		Assert.False (Play.Said ("ad asked for"));
		Play.Online (true);
		Play.Run ("click ChooseLevel ChooseLevel.Freecoins", "wait 0.1");
		Assert.True (GoogleMobileAdsDemoScript.adscheck);
		Assert.True (Play.Said ("ad asked for: interstitial"));
	}

	[Fact]
	public void TimesUpRefillsToTheLevelsLimitThenTheNextTimeIsLost () {
		Play.Level (2);
		Timer timer = Play.Get<Timer> ("Timer");
		Play.Run ("set Timer Timer.timer 3.5", "wait 1");
		Assert.Equal (4f, Timer.timer);
		Play.Online (true);
		Play.Run ("click Timer Timer.TimeFull");
		Assert.InRange (Timer.timer, 239.9f, 240f);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (timer.timesUpCanvas.enabled);
		Assert.True (timer.PauseBT.interactable);
		Assert.False (timer.TimeYesBT.interactable);
		Play.Run ("wait 4");
		Assert.True (timer.TimeYesBT.interactable);
		Play.Run ("set Timer Timer.timer 3.5", "wait 1");
		Assert.True (timer.youlosscanvas.enabled && !timer.timesUpCanvas.enabled);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void ReviveOnlineAddsNinety () {
		Play.Level (3);
		PlayerDamage player = Play.Get<PlayerDamage> ("MainPlayer");
		Play.Online (true);
		Play.Run ("set MainPlayer PlayerDamage.health 6", "collide MainPlayer PlayerBullet", "click MainPlayer PlayerDamage.FullVideo");
		Assert.Equal (90f, player.health);
		// The assertions expect the health bar to show health over 100, so 90 health gives a size
		// of 0.9.
		Assert.Equal (0.9f, player.healthbar.size);
		Assert.False (player.HealthCanvas.enabled || player.Internetcanvas.enabled);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (GoogleMobileAdsDemoScript.adscheck);
		// Low again after the revive: the loss screen, and time runs on for the death animation.
		Play.Run ("set MainPlayer PlayerDamage.health 7", "collide MainPlayer PlayerBullet");
		Assert.True (player.YouLossCanvas.enabled && Time.timeScale == 1f);
		Play.Run ("wait 2.1");
		Assert.Equal (0f, Time.timeScale);
	}
}
