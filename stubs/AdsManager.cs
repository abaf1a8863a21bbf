// Stand-in for the ad service that src/ calls: each method prints its name and arguments through
// Debug.Log; no ads are shown or fetched.
using System.Runtime.CompilerServices;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public static bool BannerAtLeft;

    static void Log(string arguments = "", [CallerMemberName] string method = "")
    {
        Debug.Log(("ads: " + method + " " + arguments).TrimEnd());
    }

    public void initAdmobBanner(string id) { Log(id); }
    public void initAdmobInterstitial(string id) { Log(id); }
    public void InitUnityadd(string id) { Log(id); }
    public void InitHeyzap(string id) { Log(id); }
    public void initSmallNativeAd(string id, int width, int height, AdPosition position) { Log(id + " " + width + "x" + height + " " + position); }
    public void initMediumNativeAd(string id, int width, int height, AdPosition position) { Log(id + " " + width + "x" + height + " " + position); }
    public void initLargeNativeAd(string id, int width, int height, AdPosition position) { Log(id + " " + width + "x" + height + " " + position); }
    public void RequestRewardBasedVideo(string id) { Log(id); }
    public void ShowRewardBasedVideo() { Log(); }
    public void showNativeAds(string size) { Log(size); }
    public void hideSmallNativeAd() { Log(); }
    public void hideMediumNativeAd() { Log(); }
    public void hideLargeNativeAd() { Log(); }
    public void showBanner() { Log(); }
    public void hideBanner() { Log(); }
    public void ShowInterstitail() { Log(); }
    public void HideAdmobInterstitial() { Log(); }
    public void ShowUnityADS() { Log(); }
    public void heyzapShow() { Log(); }
    public void showTestSuite() { Log(); }
    public void PauseAD() { Log(); }
    public void LevelCompleteAD() { Log(); }
    public void LevelFailAd() { Log(); }
    public void QuitAD() { Log(); }
}
