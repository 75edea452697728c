using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Ad lifecycle notifications.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Notification that an ad is successfully received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Notification that an ad request failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Notification that an ad is opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Notification that an ad is closing.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Notification that an ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Notification that an ad is left the application.
        /// </summary>
        void FireAdLeftApplication();
    }

    /// <summary>
    /// Represents the common client interface for interactions with an BannerView.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner ad. Called when the Banner is constructed.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }

    /// <summary>
    /// Represents the common client interface for interactions with an InterstitialAd.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad. Called when the interstitial is constructed.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns whether the ad is loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys an ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
