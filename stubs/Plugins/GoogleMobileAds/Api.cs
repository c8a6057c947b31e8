// Stand-in for the Google Mobile Ads plugin's API: the banner and the interstitial work through the
// plugin's client interfaces, which AdNetworkClient implements in place of the phone's ad network.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		private readonly IGoogleMobileAdsBannerClient client;
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client = new AdNetworkClient(loaded =>
			{
				if (loaded)
					AdLoaded?.Invoke(this, EventArgs.Empty);
				else
					AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
			}, null);
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) => client.LoadAd(request);
		public void Destroy() => client.DestroyBannerView();
	}

	public class InterstitialAd
	{
		private readonly IGoogleMobileAdsInterstitialClient client;
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId)
		{
			client = new AdNetworkClient(loaded => { }, () => AdClosed?.Invoke(this, EventArgs.Empty));
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) => client.LoadAd(request);
		public bool IsLoaded() => client.IsLoaded();
		/// <summary>
		/// This stub closes the ad at once and fires AdClosed on the spot, whereas a real
		/// interstitial stays up until the user closes it.
		/// </summary>
		public void Show() => client.ShowInterstitial();
		public void Destroy() => client.DestroyInterstitial();
	}
}
