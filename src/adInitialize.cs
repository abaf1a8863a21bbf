/*
 * Passes the ad unit ids and native ad sizes and positions set in the inspector to the shared
 * AdsManager instance. It then exposes small public methods, usable as UI event targets, that
 * forward show, hide and request calls to that instance. Ad setup runs in Awake only for the first
 * instance, guarded by a static flag.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class adInitialize : MonoBehaviour {
	
	[SerializeField]
	private string BannerId;
	
	[SerializeField]
	
	private string InterstitialId;
	
	[SerializeField]
	private string unityid;
	
	[SerializeField]
	private string heyzappid;
	
	[SerializeField]
	private string admobRewardedVideo; 
	
	
	/// <summary>
	/// Native ad unit ids, positions and sizes are passed to AdsManager as width then height. For
	/// example, the small ad defaults to 280 by 80.
	/// </summary>
	public string smallNativeID;
	public string mediumNativeID;
	public string largeNativeID;
	public AdPosition smallNativePosition;
	public AdPosition mediumNativePosition;
	public AdPosition largeNativePosition;
	public int smallheight=80;
	public int smallwidth=280;
	public int mediumheight=132;
	public int mediumwidth=280;
	public int largeheight=250;
	public int largewidth=280;
	
	/// <summary>
	/// Static, so every instance shares it across scene loads. The first Awake clears it and later
	/// instances skip ad setup; nothing here sets it back to true.
	/// </summary>
	public static bool initializeOnce = true;

	void Awake(){

		// Time scale is reset on every Awake, even when ad setup is skipped.
		Time.timeScale = 1;
		if(initializeOnce)
		{
			initializeOnce = false;
			AdsManager.BannerAtLeft = true;
			AdsManager.Instance.initAdmobBanner (BannerId);
			AdsManager.Instance.initAdmobInterstitial (InterstitialId);
			AdsManager.Instance.InitUnityadd (unityid);
			AdsManager.Instance.InitHeyzap (heyzappid);
			AdsManager.Instance.initSmallNativeAd(smallNativeID,smallwidth,smallheight,smallNativePosition);
			AdsManager.Instance.initMediumNativeAd(mediumNativeID,mediumwidth,mediumheight,mediumNativePosition);
			AdsManager.Instance.initLargeNativeAd(largeNativeID,largewidth,largeheight,largeNativePosition);

		}


	}
	
	public void hideInterstitial()
	{

		AdsManager.Instance.HideAdmobInterstitial ();

	}
	
	public void requestAdmobRewarded()
	{
		AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo);
	}

	public void showAdmobRewarded()
	{
		AdsManager.Instance.ShowRewardBasedVideo ();
	}
	
	public void showSmallNativeAd()
	{
		// The size is passed as a string key; the three show methods differ only in that key.
		AdsManager.Instance.showNativeAds ("small");
	}
	public void showmediumNativeAd()
	{
		AdsManager.Instance.showNativeAds ("medium");
	}
	
	public void showlargeNativeAd()
	{
		AdsManager.Instance.showNativeAds ("large");
	}
	
	#region AdmobBanner
	public void showAdmobBanner()
	{
		
		AdsManager.Instance.showBanner ();

	}
	
	public void hideSmallNativeAd()
	{

		AdsManager.Instance.hideSmallNativeAd();
	}
	public void hideMediumNativeAd()
	{

		AdsManager.Instance.hideMediumNativeAd();
	}
	
	public void hideLargeNativeAd()
	{

		AdsManager.Instance.hideLargeNativeAd();
		print("hide large native ad");
	}
	#endregion AdmobBanner
	
	public void hideAdmobBanner()
	{

		AdsManager.Instance.hideBanner ();

	}
	
	#region adMobInterstitial
	public void showAdmobInterstitial()
	{
		AdsManager.Instance.ShowInterstitail();
	}
	#endregion adMobInterstitial
	
	#region UnityAdds
	public void showUnityAD()
	{
		AdsManager.Instance.ShowUnityADS ();
	}
	#endregion UnityAdd
	public void showHeyzap()
	{
		AdsManager.Instance.heyzapShow ();
	}
	
	public void showTestSuite()
	{
		AdsManager.Instance.showTestSuite ();

	}
}
