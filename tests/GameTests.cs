/*
 * Checks the sound object that lives across scenes and the gun chooser in the shop. The sound test
 * shows that menu and shop scene loads keep one `BGSound` instance and one `ForSound` root. It
 * also shows that the sound preference gates the pistol while the music preference gates the car
 * engine. The gun test walks the chooser past both ends of its range.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {
	[Fact]
	public void OneSoundObjectServesEveryScreenAndPlaysOnlyWhatIsSwitchedOn () {
		Play.Start ();
		BGSound sound = BGSound.Instance;
		Play.Run ("click ChooseLevel ChooseLevel.PlayBT", "click ChooseCharacter ChooseCharacter.PoliceChar", "wait 0.1");
		// The same instance, and only one `ForSound` root, survive the scene loads.
		Assert.Same (sound, BGSound.Instance);
		Assert.Single (Engine.Roots, r => r.name == "ForSound");
		// Effects such as the pistol are gated by `CityTruck_Sound`, but the engine clip is gated
		// by `CityTruck_Music`.
		Play.Run ("pref CityTruck_Sound 0", "click ForSound BGSound.PistolPlay", "pref CityTruck_Music 0", "click ForSound BGSound.CarEnginePlay");
		Assert.False (sound.PistolSound.isPlaying || sound.CarEngineClip.isPlaying);
		Play.Run ("pref CityTruck_Sound 1", "click ForSound BGSound.PistolPlay", "pref CityTruck_Music 1", "click ForSound BGSound.CarEnginePlay");
		Assert.True (sound.PistolSound.isPlaying && sound.CarEngineClip.isPlaying);
		Play.Run ("pref CityTruck_Music 0", "click ForSound BGSound.CarEngineStop");
		Assert.False (sound.CarEngineClip.isPlaying);
	}

	[Fact]
	public void GunChoiceStopsAtTheEndsAndShowsEachGunsAmmoAndLock () {
		Play.Start ();
		Play.Run ("pref PISTOL_AMO 5", "pref SHOTGUN_PURCHASE 1");
		Play.Run ("click ChooseLevel ChooseLevel.PlayBT", "click ChooseCharacter ChooseCharacter.PoliceChar", "click ShopScene ShopScene.Level_1", "wait 0.1");
		RawImage locked = Play.Get<RawImage> ("changegun/LockImge");
		Play.Run ("click changegun changegun.leftclick");
		// A left click on the first gun stays at gun0, whose ammo shows the stored 5 with the lock
		// image up.
		Assert.True (Play.Get<RawImage> ("changegun/gun0").enabled && locked.enabled);
		Assert.Equal ("5", Play.Get<Text> ("changegun/bullet").text);
		Play.Run ("click changegun changegun.rightclick");
		Assert.Equal (1, PlayerPrefs.GetInt ("gun"));
		// The shotgun purchase unlocks gun 1.
		Assert.False (locked.enabled);
		Play.Run ("click changegun changegun.rightclick", "click changegun changegun.rightclick", "click changegun changegun.rightclick", "click changegun changegun.rightclick");
		// After four more right clicks the index stops at 4. The last gun shows its lock and 0
		// ammo.
		Assert.Equal (4, PlayerPrefs.GetInt ("gun"));
		Assert.True (Play.Get<RawImage> ("changegun/gun4").enabled && locked.enabled);
		Assert.Equal ("0", Play.Get<Text> ("changegun/bullet").text);
	}
}
