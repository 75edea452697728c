using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Indicates that an ad failed to fetch. Contains a message explaining the error.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdFailedToLoadEventArgs()
        {
        }

        /// <summary>
        /// Text explaining why the ad failed; null until whoever raises the event sets it.
        /// </summary>
        public string Message { get; set;}
    }
}
