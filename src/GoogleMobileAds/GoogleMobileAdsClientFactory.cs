#if UNITY_ANDROID
using GoogleMobileAds.Android;
#elif UNITY_IPHONE
using GoogleMobileAds.iOS;
#endif

using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    class GoogleMobileAdsClientFactory
    {
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {
#if UNITY_ANDROID
            return new AndroidBannerClient(listener);
#elif UNITY_IPHONE
            return new IOSBannerClient(listener);
#else
            throw new System.PlatformNotSupportedException("Ads are served only on Android and iOS.");
#endif
        }

        internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener)
        {
#if UNITY_ANDROID
            return new AndroidInterstitialClient(listener);
#elif UNITY_IPHONE
            return new IOSInterstitialClient(listener);
#else
            throw new System.PlatformNotSupportedException("Ads are served only on Android and iOS.");
#endif
        }
    }
}
