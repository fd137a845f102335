namespace GoogleMobileAds.Api
{
    // Defines possible resolutions of a processed in-app purchase.
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is 0, so an unset value reads as Failure, not Success.
        /// </summary>
        Failure, Success, Cancelled, InvalidProduct
    }
}
