/*
 * Keeps one ad object alive across scene loads. On start it shows a bottom smart banner and
 * requests an interstitial, which ShowFullAds displays only once loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class ControllerAds: MonoBehaviour {
    
	void Awake()
	{
		DontDestroyOnLoad (gameObject);
	}
    // Use this for initialization
    void Start () {
		// BannerView -Adaptive banner ads
		BannerView bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		CallFullAds ();
	}



	// Display FULL Ads
	InterstitialAd interstitial;
	public void CallFullAds()
	{
		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public void ShowFullAds()
	{
		// If the request is still pending or failed, nothing is shown and the ad stays loaded for
		// a later call.
		if (interstitial.IsLoaded())
			interstitial.Show();
	}
}
