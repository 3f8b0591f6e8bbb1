// Stand-in for the MoPub interstitial-ad SDK, written from the game's calls: no network and no ad;
// a requested interstitial is loaded at once and a shown one is gone.
using UnityEngine;

public class MoPubManager : MonoBehaviour
{
	public enum INTERSTITIAL_STATES { NOT_LOADED, LOADED }

	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.NOT_LOADED;
}

public static class MoPub
{
	public static void RequestInterstitialAd(string adUnitId) {
		Debug.Log("MoPub: interstitial " + adUnitId + " loaded");
		MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADED;
	}

	public static void ShowInterstitialAd(string adUnitId) {
		if (MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.LOADED)
			return;
		Debug.Log("MoPub: interstitial " + adUnitId + " shown");
		MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.NOT_LOADED;
	}
}
