// Stand-in for the NewAdmob plugin (Google AdMob for Unity), an ad service: it prints what it is asked,
// and has an interstitial loaded once one is started.
using UnityEngine;

namespace NewAdmob
{
	public static class Admob
	{
		public static void BannerStart(string adUnitId) => Debug.Log("ad: banner " + adUnitId);

		public static void InterstitialStart(string adUnitId)
		{
			Debug.Log("ad: interstitial " + adUnitId);
			Interstitial.loaded = true;
		}

		public static class Interstitial
		{
			internal static bool loaded;
			public static bool IsLoaded() => loaded;
			public static void Show() => Debug.Log("ad: interstitial shown");
		}
	}
}
