/*
 * Checks the menu scenes: the main menu's first-run setup and buttons, character select, level
 * select with its locks and stars, and the load into the city. Each test starts from `Play.Start`
 * and reads preferences, the scene name and printed lines. The assembly attribute runs all test
 * classes one at a time, because they share static engine state, preferences, the `http_proxy`
 * variable and `Play.Printed`.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests {
	[Fact]
	public void MainMenuSetsUpTheFirstRunAndAnswersItsButtons () {
		Play.Start ();
		// 259200 seconds is 3 × 86400, that is, three days, both for the first notice and for each
		// repeat.
		Assert.True (Play.Said ("notification 3 scheduled in 259200 s, repeating every 259200 s"));
		AudioSource music = Play.Get<AudioSource> ("ForSound/BackGroundSound"), click = Play.Get<AudioSource> ("ForSound/BTSound");
		Assert.True (music.isPlaying);
		Play.Run ("click SplashHandle SplashHandle.SettingClick");
		Assert.True (Play.Get<Canvas> ("SplashHandle/SetingMenu").enabled);
		Assert.False (Play.Get<Canvas> ("SplashHandle/MainMenu").enabled);
		// Turning music and sound off stops the music and stores 0 in both preferences.
		Play.Run ("click SplashHandle SplashHandle.MusicOffClick", "click SplashHandle SplashHandle.SoundOffClick");
		Assert.False (music.isPlaying);
		Assert.Equal (0, PlayerPrefs.GetInt ("CityTruck_Music"));
		Assert.Equal (0, PlayerPrefs.GetInt ("CityTruck_Sound"));
		// Any click sound already playing is stopped, so the next check shows that buttons make no
		// sound once sound is off.
		click.Stop ();
		Play.Run ("click SplashHandle SplashHandle.SetingClose", "click SplashHandle SplashHandle.MusicOnClick");
		Assert.False (click.isPlaying);
		Assert.True (music.isPlaying);
		Assert.True (Play.Get<Canvas> ("SplashHandle/MainMenu").enabled);
		Play.Run ("click SplashHandle SplashHandle.PrivacyPolicyClick", "click ChooseLevel ChooseLevel.RateUs", "click ChooseLevel ChooseLevel.MoreGames");
		// Privacy policy, Rate Us and More Games each open an http link.
		Assert.Equal (3, Play.Printed.Count (l => l.StartsWith ("URL opened: http")));
		Play.Run ("click ChooseLevel ChooseLevel.Freecoins");
		Assert.False (Play.Get<Button> ("ChooseLevel/FreeBT").interactable);
		Play.Run ("wait 7");
		// Free coins disables its button, which comes back after 7 seconds.
		Assert.True (Play.Get<Button> ("ChooseLevel/FreeBT").interactable);
		Play.Run ("click ChooseLevel ChooseLevel.CloseBT");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void CharacterSelectSavesTheChoiceAndBackAsksForAnAd () {
		Play.Start ();
		Play.Run ("click ChooseLevel ChooseLevel.PlayBT", "click ChooseCharacter ChooseCharacter.TerroristChar");
		// The terrorist is stored as character 2, and the flow goes on to the `ChooseLevel` scene.
		Assert.Equal (2, PlayerPrefs.GetInt ("ChooseChar"));
		Assert.Equal ("ChooseLevel", Engine.scene);
		// Restarts the game so the back button is tested from a fresh menu.
		Play.Start ();
		Play.Run ("click ChooseLevel ChooseLevel.PlayBT", "click ChooseCharacter ChooseCharacter.BackBT");
		Assert.True (Play.Said ("ad asked for: interstitial"));
		Assert.Equal ("Splash", Engine.scene);
	}

	[Fact]
	public void LevelSelectShowsLocksAndStarsAndLeadsOn () {
		Play.Start ();
		Play.Run ("click ChooseLevel ChooseLevel.PlayBT", "click ChooseCharacter ChooseCharacter.PoliceChar");
		Assert.Equal (1, PlayerPrefs.GetInt ("unlockLevel"));
		// The shop and back round trip reloads level select, so the new preferences are read
		// again.
		Play.Run ("pref unlockLevel 2", "pref StarScore2 2", "click ShopScene ShopScene.ShopBT", "click WeaponControlCanvas WeaponControlCanvas.BackBT");
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.False (Play.Get<RawImage> ("ShopScene/locks1").enabled);
		Assert.True (Play.Get<RawImage> ("ShopScene/locks2").enabled);
		Texture star = Play.Get<ShopScene> ("ShopScene").starT;
		// The first row of stars shows the star texture in slots 1 and 2 and nothing in slot 3.
		Assert.Equal (new[] { star, star, null }, new[] { 1, 2, 3 }.Select (i => Play.Get<RawImage> ("StarsC1/star" + i).texture));
		Play.Run ("click ShopScene ShopScene.RightBT");
		Assert.Equal ("panel1For", Play.Get<Animation> ("ShopScene/panel1").clip);
		// Paging right plays the first panel's forward clip and disables the right button.
		Assert.False (Play.Get<Button> ("ShopScene/right").enabled);
		Play.Run ("click ShopScene ShopScene.LeftBT");
		Assert.Equal ("panel2bach", Play.Get<Animation> ("ShopScene/panel2").clip);
		Play.Run ("click ShopScene ShopScene.BackBT");
		Assert.Equal ("ChooseChar", Engine.scene);
		Assert.True (Play.Said ("ad asked for: interstitial"));
		Play.Run ("click ChooseCharacter ChooseCharacter.PoliceChar", "click ShopScene ShopScene.Level_2");
		// Choosing unlocked level 2 stores it and goes to `Loading`.
		Assert.Equal (2, PlayerPrefs.GetInt ("GRAND_LEVEL"));
		Assert.Equal ("Loading", Engine.scene);
	}

	[Fact]
	public void ALockedLevelLoadsNothingButKeepsTheChoice () {
		Play.Start ();
		Play.Run ("click ChooseLevel ChooseLevel.PlayBT", "click ChooseCharacter ChooseCharacter.PoliceChar", "click ShopScene ShopScene.Level_3");
		// A locked level still stores its number but stays on the level screen. It loads once it
		// has been unlocked.
		Assert.Equal (3, PlayerPrefs.GetInt ("GRAND_LEVEL"));
		Assert.Equal ("ChooseLevel", Engine.scene);
		Play.Run ("pref unlockLevel 3", "click ShopScene ShopScene.Level_3");
		Assert.Equal ("Loading", Engine.scene);
	}

	[Fact]
	public void LoadingGoesOnToTheCity () {
		Play.Level (1);
		// After the 0.1-second wait, loading has already gone on to the `Main` scene.
		Assert.Equal ("Main", Engine.scene);
	}
}
