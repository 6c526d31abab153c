// Stand-in for the Google Mobile Ads plug-in (an ad service, not rebuilt). BannerView and InterstitialAd
// take their clients from src/GoogleMobileAds/GoogleMobileAdsClientFactory.cs; the Editor clients are
// the plain stand-in: they print what they load and show, and no ad is fetched.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdSize { SmartBanner }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView : IAdListener
    {
        readonly IGoogleMobileAdsBannerClient client;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }
    }

    public class InterstitialAd : IAdListener
    {
        readonly IGoogleMobileAdsInterstitialClient client;

        public InterstitialAd(string adUnitId)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }
        public bool IsLoaded() { return client.IsLoaded(); }
        public void Show() { client.ShowInterstitial(); }
    }
}

namespace GoogleMobileAds.Common
{
    public interface IAdListener
    {
    }

    public interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
    }

    public interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void LoadAd(AdRequest request);
        bool IsLoaded();
        void ShowInterstitial();
    }
}

namespace GoogleMobileAds.Editor
{
    public class EditorBannerClient : IGoogleMobileAdsBannerClient
    {
        string adUnitId;
        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { Debug.Log("ad: banner " + adUnitId + " loaded"); }
    }

    public class EditorInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        string adUnitId;
        bool loaded;
        public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public bool IsLoaded() { return loaded; }

        public void LoadAd(AdRequest request)
        {
            // Loaded at once in this stub, with no fetch, so IsLoaded is true right after LoadAd;
            // the real SDK reports loaded only after an ad has arrived from the network.
            loaded = true;
            Debug.Log("ad: interstitial " + adUnitId + " loaded");
        }

        public void ShowInterstitial()
        {
            loaded = false;
            Debug.Log("ad: interstitial " + adUnitId + " shown");
        }
    }
}
