// A plain stand-in for the plugin's Android banner client: the ad service is not rebuilt here,
// so every load answers that no ad was served.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private readonly IAdListener listener;

        public AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            listener.FireAdFailedToLoad("No ad was served: the ad service is a stand-in.");
        }

        public void ShowBannerView() { }

        public void HideBannerView() { }

        public void DestroyBannerView() { }
    }
}
