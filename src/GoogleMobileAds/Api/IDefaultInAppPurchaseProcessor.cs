namespace GoogleMobileAds.Api
{
    // An interface that is assigned via an AdRequest to auto-process
    // all Completed in-app purchases for the associated ad.
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Get-only; the interface sets no format for this key.
        /// </summary>
        string AndroidPublicKey { get; }

        // Handles processing of completed in-app purchase.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Checks if the sku is a valid in-app purchase item.
        bool IsValidPurchase(string sku);
    }
}
