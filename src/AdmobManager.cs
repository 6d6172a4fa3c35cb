using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The ads: an interstitial loaded on wake and again on ResetAD, and the banner.
/// </summary>
public class AdmobManager : MonoSingleton<AdmobManager>
{
	public InterstitialAd interstitial;
	BannerView banner;

	void Awake()
	{
		banner = new BannerView("YOUR_ADMOB_BANNER_ID");
		ResetAD();
	}

	public void ResetAD()
	{
		interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");
		interstitial.LoadAd(new AdRequest());
	}

	public void BannerReset()
	{
		banner.LoadAd(new AdRequest());
	}

	public void BannerClose()
	{
		banner.Hide();
	}
}
