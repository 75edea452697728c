namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A request for an ad.
    /// </summary>
    public class AdRequest
    {
    }
}
