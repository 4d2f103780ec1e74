// Stand-in for the ad networks' scripts (AdsManager, AdNetwork_Unity): each call is logged,
// and no ad is ever loaded or shown.
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class AdsManager {
	static void Log ([CallerMemberName] string call = "") => Debug.Log ("AdsManager." + call + ": no ad network here");
	public static void loadNetworks () => Log ();
	public static void loadChartboostIntrestitial () => Log ();
	public static void showChartboostIntrestitial () => Log ();
	public static void loadAdmobIntrestitial () => Log ();
	public static void showAdmobIntrestitial () => Log ();
	public static void loadHeyzapIntrestitial () => Log ();

	public static bool isAdmobInterstitialLoaded () {
		Log ();
		return false;
	}
}

public static class AdNetwork_Unity {
	public static IEnumerator ShowUnityVideo () {
		Debug.Log ("AdNetwork_Unity.ShowUnityVideo: no ad network here");
		yield break;
	}
}
