/*
 * Checks what each level sets up and how it ends: the kill target, the countdown, which vehicles
 * and extra pedestrians appear, payment and stars on completion, and the time's-up flow with its
 * ad and revive buttons. `Shown` filters a fixed vehicle list by active state, so the assertions
 * compare both membership and order. Tests reach a level through `Play.Level` and force an outcome
 * by setting `KILL_TARGET` or `Timer.timer`.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests {
	/// <summary>
	/// The hero is not in this list, while both helicopters are.
	/// </summary>
	static readonly string[] Vehicles = { "FIRE_TRUCK_1", "Car_Yellow_1", "AMBULANCE_1", "POLICE_CAR_1", "Taxi_1", "Car_Blue_1", "Car_Green_1", "SchoolBus_1", "Tank", "Bike", "Spot_Bike_1", "HeliCopter_1", "HeliCopter_2" };

	static string[] Shown () {
		// The order of `Vehicles` is kept, so the expected arrays must list vehicles in that
		// order.
		return Vehicles.Where (v => Play.Find (v).activeSelf).ToArray ();
	}

	[Fact]
	public void EachLevelSetsItsTargetTimeAndVehicles () {
		Play.Level (1);
		Assert.Equal ("2", Play.Get<Text> ("GameHandle/killText").text);
		Assert.Equal ("Level :1", Play.Get<Text> ("GameHandle/LevelText").text);
		// The countdown starts at 300. It is checked within one second because the 0.1-second wait
		// has already run.
		Assert.InRange (Timer.timer, 299f, 300f);
		Assert.Equal (new[] { "Car_Yellow_1", "AMBULANCE_1" }, Shown ());
		Play.Level (19);
		Assert.Equal ("12", Play.Get<Text> ("GameHandle/killText").text);
		Assert.InRange (Timer.timer, 419f, 420f);
		// Level 19 shows every vehicle except the taxi and the green car, and it spawns an extra
		// male and an extra girl.
		Assert.Equal (Vehicles.Except (new[] { "Taxi_1", "Car_Green_1" }), Shown ());
		Assert.NotNull (GameObject.Find ("ExtraMale(Clone)"));
		Assert.NotNull (GameObject.Find ("ExtraGirl(Clone)"));
	}

	[Fact]
	public void ReachingTheTargetPaysAndShowsTheCompleteScreen () {
		Play.Level (1);
		Play.Run ("set GameHandle GameHandle.KILL_TARGET 2", "wait 1");
		// Completing level 1 gives 3 stars and 200 money and unlocks level 2.
		Assert.Equal (3, PlayerPrefs.GetInt ("StarScore1"));
		Assert.Equal (200, PlayerPrefs.GetInt ("Total_Money"));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.Equal ("200", Play.Get<Text> ("GameHandle/levelcmpltpaisa").text);
		Assert.All (Play.Get<GameHandle> ("GameHandle").starT, s => Assert.NotNull (s.texture));
		Assert.False (Play.Get<Canvas> ("GameHandle/levelCmpltcanvas").enabled);
		Play.Run ("wait 1.1");
		// The complete screen appears between 1 and 2.1 seconds after the target is met. It asks
		// for an ad and pauses the game.
		Assert.True (Play.Get<Canvas> ("GameHandle/levelCmpltcanvas").enabled);
		Assert.True (Play.Said ("ad asked for: interstitial"));
		Assert.Equal (0f, Time.timeScale);
		Play.Run ("click GameHandle GameHandle.NextLevelClick", "wait 0.1");
		Assert.Equal ("Level :2", Play.Get<Text> ("GameHandle/LevelText").text);
		Assert.Equal (1f, Time.timeScale);
		Play.Run ("click GameHandle GameHandle.MissionBT");
		Assert.True (Play.Get<Canvas> ("GameHandle/missioncanvas").enabled);
		Assert.Equal (0f, Time.timeScale);
		Play.Run ("click GameHandle GameHandle.MissionOkBT", "click GameHandle GameHandle.MoreGamesBT", "set GameHandle GameHandle.KILL_TARGET 1", "click GameHandle GameHandle.ReplayClick", "wait 0.1");
		Assert.Equal (1f, Time.timeScale);
		// Replay resets the kill count from 1 to 0 and keeps level 2.
		Assert.Equal (0f, GameHandle.KILL_TARGET);
		Assert.Equal ("Level :2", Play.Get<Text> ("GameHandle/LevelText").text);
		Assert.True (Play.Said ("URL opened: "));
	}

	[Fact]
	public void StarsFollowTheTimeLeftAtEachBandsEdge () {
		Play.Level (1);
		int money = 0;
		// With 300 seconds to start, the bands are at least 240 seconds left for 3 stars, at least
		// 150 for 2 stars, and less than that for 1 star.
		foreach (var band in new[] { new { left = 240f, stars = 3 }, new { left = 239.9f, stars = 2 }, new { left = 150f, stars = 2 }, new { left = 149.9f, stars = 1 } }) {
			Play.Run ("set Timer Timer.timer " + band.left, "set GameHandle GameHandle.KILL_TARGET 2", "wait 0.04");
			money += 200;
			// A lower result overwrites a higher one: after 3 stars, the next pass stores 2. Money
			// adds 200 on every pass.
			Assert.Equal (band.stars, PlayerPrefs.GetInt ("StarScore1"));
			Assert.Equal (money, PlayerPrefs.GetInt ("Total_Money"));
			Play.Run ("click GameHandle GameHandle.ReplayClick", "wait 0.1");
		}
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsAndEndsInTimesUp () {
		Play.Level (1);
		Play.Run ("set Timer Timer.timer 125.7", "wait 0.04");
		// 125.7 seconds is shown as 2:05. The whole seconds are 125 = 2 × 60 + 5, and the fraction
		// is dropped.
		Assert.Equal ("2:05", Play.Get<Text> ("Timer/temp").text);
		Play.Run ("set Timer Timer.timer 3.5", "wait 1");
		Assert.Equal (4f, Timer.timer);
		Assert.Equal (0f, Time.timeScale);
		// Running out of time pauses the game, shows the time's-up canvas and disables pause.
		Assert.True (Play.Get<Canvas> ("Timer/timesUpCanvas").enabled);
		Assert.False (Play.Get<Button> ("Timer/PauseBT").interactable);
		Play.Run ("click Timer Timer.TimeFull");
		// Offline by default, so asking for more time shows the no-internet canvas.
		Assert.True (Play.Get<Canvas> ("Timer/internetcanvas").enabled);
		Assert.False (Play.Get<Button> ("Timer/TimeYesBT").interactable);
		// The answer buttons unlock after 4 s of real time while the game stays paused.
		Play.Run ("wait 4.1");
		Assert.True (Play.Get<Button> ("Timer/TimeYesBT").interactable && Play.Get<Button> ("Timer/TimeNoBT").interactable);
		Assert.Equal (0f, Time.timeScale);
		Play.Run ("click Timer Timer.NoBT", "click Timer Timer.RateUsBT");
		// Declining shows the loss canvas and asks for an ad. Rate Us opens a link.
		Assert.True (Play.Get<Canvas> ("Timer/youlosscanvas").enabled);
		Assert.True (Play.Said ("ad asked for: interstitial"));
		Assert.True (Play.Said ("URL opened: "));
	}
}
