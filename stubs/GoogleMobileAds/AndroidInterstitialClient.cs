// A plain stand-in for the plugin's Android interstitial client: the ad service is not rebuilt
// here, so every load answers that no ad was served and nothing is ever loaded.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;

        public AndroidInterstitialClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            listener.FireAdFailedToLoad("No ad was served: the ad service is a stand-in.");
        }

        public bool IsLoaded()
        {
            return false;
        }

        public void ShowInterstitial() { }

        public void DestroyInterstitial() { }
    }
}
