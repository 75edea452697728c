namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The user's gender as reported to AdMob.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Zero is the enum default, so an unset Gender reads as Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
