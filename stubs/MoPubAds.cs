// Stand-in for the ads service's Unity plug-in (not its code): the ad unit ids and the calls the
// game makes. It shows no ad and reaches no network; it only logs what it was asked.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
    public const string _bannerAdUnitId = "banner";
    public const string _interstitialOnGpEndId = "interstitial-gameplay-end";
    public const string _interstitialOnSelectionId = "interstitial-selection";
    public const string _interstitialOnGpExitId = "interstitial-gameplay-exit";

    public static void initBanner(string adUnitId, MoPubAdPosition position) => Debug.Log("MoPub initBanner " + adUnitId + " " + position);
    public static void loadAd(string adUnitId) => Debug.Log("MoPub loadAd " + adUnitId);
    public static void showAd(string adUnitId) => Debug.Log("MoPub showAd " + adUnitId);
    public static void showBanner() => Debug.Log("MoPub showBanner");
    public static void hideBanner() => Debug.Log("MoPub hideBanner");
}
