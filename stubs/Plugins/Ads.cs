// Stand-ins for the ad services (AdMob, the ads handler, Unity Ads): no ad is loaded or shown; each
// request is logged, so a run shows when an ad would load or show.
using UnityEngine;

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    public static AdmobAd Instance() => instance;
    public void LoadInterstitialAd(bool show) => Debug.Log("AdmobAd: load interstitial (" + show + ")");
    public void ShowInterstitialAd() => Debug.Log("AdmobAd: show interstitial");
}

public class AdsHandler
{
    public static readonly AdsHandler Instance = new AdsHandler();
    public void LoadAd() => Debug.Log("AdsHandler: load ad");
}

public static class UnityAdsHelper
{
    public static void ShowAd() => Debug.Log("UnityAdsHelper: show ad");
}
