// Stand-in for the phone's ad network behind the Google Mobile Ads plugin: each request is filled
// with a blank ad and answered at the next frame, or fails while NetworkDown is set. A shown
// interstitial closes at once, as no one is there to close it.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	public class AdNetworkClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		public static bool NetworkDown;
		private readonly Action<bool> answered;
		private readonly Action closed;
		private string adUnitId;
		private bool loaded;

		public AdNetworkClient(Action<bool> answered, Action closed)
		{
			this.answered = answered;
			this.closed = closed;
		}

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) => this.adUnitId = adUnitId;
		public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

		public void LoadAd(AdRequest request)
		{
			Engine.Answer(() =>
			{
				loaded = !NetworkDown;
				Console.WriteLine("Ads: " + adUnitId + (loaded ? " loaded" : " failed to load"));
				answered(loaded);
			});
		}

		public bool IsLoaded() => loaded;

		public void ShowInterstitial()
		{
			Console.WriteLine("Ads: " + adUnitId + " shown and closed");
			loaded = false;
			closed();
		}

		// The banner is drawn by no screen here, so showing and hiding it change nothing.
		public void ShowBannerView() { }
		public void HideBannerView() { }
		public void DestroyBannerView() => loaded = false;
		public void DestroyInterstitial() => loaded = false;
	}
}
