using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
    // The position where a banner ad should be placed in a screen.
    public enum AdPosition : int
    {
        /// <summary>
        /// Values follow declaration order, so Top is 0 and Center is 6.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
