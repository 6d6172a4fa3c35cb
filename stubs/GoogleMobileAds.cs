// Stand-in for the ad SDK (GoogleMobileAds.Api): an interstitial is loaded after a request and no
// longer once shown; showing an ad and the banner's changes are printed.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class InterstitialAd
	{
		readonly string unitId;
		bool loaded;
		public InterstitialAd(string unitId) { this.unitId = unitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Console.WriteLine("[Ads] interstitial " + unitId + " shown");
		}
	}

	public class BannerView
	{
		readonly string unitId;
		public BannerView(string unitId) { this.unitId = unitId; }
		public void LoadAd(AdRequest request) { Console.WriteLine("[Ads] banner " + unitId + " shown"); }
		public void Hide() { Console.WriteLine("[Ads] banner " + unitId + " hidden"); }
	}
}
