using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// Gender specification for targeting ads.
    public enum Gender : int
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender is Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
