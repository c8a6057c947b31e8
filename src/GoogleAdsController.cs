/*
 * Loads a bottom smart banner and an interstitial ad, keeping both in static fields so every
 * instance and every later Start share them. Start rebuilds the banner only when none exists or
 * its last load failed, a flag set by the banner's load events. It builds an interstitial only
 * when no interstitial request is stored. Closing the interstitial destroys it and clears that
 * request, so the next Start loads a fresh one. Update shows the interstitial once it is loaded,
 * while AdId matches the interstitial unit string.
 */
using UnityEngine;

using System;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleAdsController : MonoBehaviour
{
    public string AdId;
    public static AdRequest AdRequest;
    public static InterstitialAd InterstitialAd;
    public static AdRequest AdRequestInterstitial;
    private static bool BannerViewFailed;
    //[1] Banner
    public static BannerView BannerView = null;

    // Use this for initialization
    void Start()
    {
        if(BannerView == null || BannerViewFailed)
        {
            // A banner whose load failed is destroyed before its replacement is created.
            if(BannerView != null)
                BannerView.Destroy();
            BannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
            AdRequest = new AdRequest.Builder().Build();
            BannerView.LoadAd(AdRequest);

            BannerView.AdFailedToLoad += BannerView_AdFailedToLoad;
            BannerView.AdLoaded += BannerView_AdLoaded;
        }

        if(AdRequestInterstitial == null)
        {
            InterstitialAd = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
            AdRequestInterstitial = new AdRequest.Builder().Build();
            InterstitialAd.LoadAd(AdRequestInterstitial);

            InterstitialAd.AdClosed += InterstitialAd_AdClosed;
        }
    }

    private void BannerView_AdLoaded(object sender, EventArgs e)
    {
        BannerViewFailed = false;
    }

    void BannerView_AdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        BannerViewFailed = true;
    }

    void InterstitialAd_AdClosed(object sender, EventArgs e)
    {
        AdRequestInterstitial = null;
        InterstitialAd.Destroy();
        InterstitialAd = null;
    }

    // Update is called once per frame
    void Update()
    {
        if (!String.IsNullOrEmpty(AdId))
        {
            if (AdId == "YOUR_INTERSTITIAL_AD_UNIT_ID")
            {
                if (InterstitialAd != null && InterstitialAd.IsLoaded())
                    InterstitialAd.Show();
            }
        }
    }
}
