// Stand-in for the ad service's plug-in script (the "Ads" object). Ads are not rebuilt: each call
// prints which ad was asked for, and no ad, coin or reward is ever given.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public static bool adscheck;

	public void ShowIntersialGoogle () {
		Engine.Print ("ad asked for: interstitial");
	}

	public void ShowStartAppIntertial () {
		Engine.Print ("ad asked for: StartApp interstitial");
	}

	public void HideBannerTop () {
		Engine.Print ("ad asked for: hide top banner");
	}

	public void HideBannerAds () {
		Engine.Print ("ad asked for: hide banner");
	}
}
