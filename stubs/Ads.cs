// Stand-ins for the ad networks (Unity Ads, Chartboost and the AdMob wrapper): no ad is fetched or
// shown; each shown ad prints one line.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		// None arrives by itself here: the example's `ad` command brings one.
		public static bool Ready;
		public static bool IsReady() => Ready;

		public static void Show() {
			Ready = false;
			Console.WriteLine("Unity Ads: ad shown");
		}
	}
}

namespace ChartboostSDK {
	public class CBLocation {
		string name;
		public static CBLocation locationFromName(string name) => new CBLocation { name = name };
		public override string ToString() => name;
	}

	public static class Chartboost {
		public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost: interstitial shown at " + location);
	}
}

public class AdmobAds : UnityEngine.MonoBehaviour {
	public void ShowInterstitial() => print("AdMob: interstitial shown");
}
