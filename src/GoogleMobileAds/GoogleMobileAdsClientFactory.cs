#if UNITY_EDITOR
using GoogleMobileAds.Editor;
#elif UNITY_ANDROID
using GoogleMobileAds.Android;
#elif UNITY_IOS
using GoogleMobileAds.iOS;
#else
using GoogleMobileAds.Editor;
#endif

using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    // Factory that abstracts the instantiation of platform clients.
    internal class GoogleMobileAdsClientFactory
    {
        // Creates the Google Mobile Ads banner client.
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {
#if UNITY_EDITOR
            return new GoogleMobileAds.Editor.EditorBannerClient();
#elif UNITY_ANDROID
            return new AndroidBannerClient(listener);
#elif UNITY_IOS
            return new IOSBannerClient(listener);
#else
            return new GoogleMobileAds.Editor.EditorBannerClient();
#endif
        }

        // Creates the Google Mobile Ads interstitial client.
        internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(
            IAdListener listener)
        {
#if UNITY_EDITOR
            return new GoogleMobileAds.Editor.EditorInterstitialClient();
#elif UNITY_ANDROID
            return new AndroidInterstitialClient(listener);
#elif UNITY_IOS
            return new IOSInterstitialClient(listener);
#else
            return new GoogleMobileAds.Editor.EditorInterstitialClient();
#endif
        }
    }
}
