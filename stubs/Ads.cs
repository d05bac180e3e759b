// Stand-ins for the ad services (AdMob, StartApp, Unity Ads, Heyzap, AppLovin and the 3D video ad
// manager), which cannot run here: no ad is ready unless a test sets it, and each call prints one
// line saying what it would show or load.
using System;
using UnityEngine;

namespace admob {
	public class Admob {
		static Admob instance = new Admob ();
		public bool interstitialReady;

		public static Admob Instance () => instance;

		public void removeBanner () => Console.WriteLine ("AdMob: remove banner");

		public bool isInterstitialReady () => interstitialReady;

		public void showInterstitial () => Console.WriteLine ("AdMob: show interstitial");

		public void loadInterstitial () => Console.WriteLine ("AdMob: load interstitial");
	}
}

namespace StartApp {
	public static class StartAppWrapper {
		public static bool takesBackPress;

		public static void loadAd () => Console.WriteLine ("StartApp: load ad");

		public static void showAd () => Console.WriteLine ("StartApp: show ad");

		/// Says whether StartApp took the back press: not unless a test sets it.
		public static bool onBackPressed (string gameObjectName) => takesBackPress;
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool ready;

		public static bool IsReady () => ready;

		public static void Show () => Console.WriteLine ("Unity Ads: show interstitial");
	}
}

namespace Heyzap {
	public static class HZInterstitialAd {
		public static bool available;

		public static bool IsAvailable () => available;

		public static void Show () => Console.WriteLine ("Heyzap: show interstitial");
	}
}

public static class AppLovin {
	public static void ShowInterstitial () => Console.WriteLine ("AppLovin: show interstitial");
}

public class CallAdManager : MonoBehaviour {
	public void call_Vast3D () => Console.WriteLine ("CallAdManager: 3D video ad on " + gameObject.name);
}
