namespace GoogleMobileAds.Api
{
    // The position of the banner ad.
    // The banner will be appropriately positioned after the ad
    // is received.
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0, so an unset AdPosition places the banner at the top.
        /// </summary>
        Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight
    }
}
