namespace GoogleMobileAds.Api
{
    // Represents an in-app purchase.
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Get-only; the outcome is reported through RecordResolution.
        /// </summary>
        string ProductId { get; }

        // Record the resolution of an in-app purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
