using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the banner and interstitial ads; made in the first scene and kept across scenes.
/// </summary>
public class GUAdManager : MonoBehaviour
{
	public static GUAdManager instance;
	public static string OutputMessage;

	public string bannerAdUnitId;
	public string interstitialAdUnitId;

	BannerView bannerView;
	InterstitialAd interstitial;

	void Awake ()
	{
		instance = this;
		DontDestroyOnLoad (gameObject);
		bannerView = new BannerView (bannerAdUnitId);
		bannerView.LoadAd ();
		RequestInterstitial ();
	}

	void RequestInterstitial ()
	{
		interstitial = new InterstitialAd (interstitialAdUnitId);
#if UNITY_ANDROID
		interstitial.SetInAppPurchaseProcessor (new GoogleMobileAdsDemoHandler ());
#endif
		interstitial.LoadAd ();
	}

	public void ShowBannerAds ()
	{
		bannerView.Show ();
	}

	public void HideBannerAds ()
	{
		bannerView.Hide ();
	}

	public void ShowInterstitial ()
	{
		if (interstitial.IsLoaded ())
		{
			interstitial.Show ();
			RequestInterstitial ();
		}
	}
}
