/// <summary>
/// Interstitial ads through the MoPub SDK.
/// </summary>
public static class AdManager {

	public const string InterstitialAdUnit = "interstitial";

	public static void LoadMopub() {
		MoPub.RequestInterstitialAd(InterstitialAdUnit);
	}

	public static void ShowMopub() {
		MoPub.ShowInterstitialAd(InterstitialAdUnit);
	}
}
