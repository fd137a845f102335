namespace GoogleMobileAds.Api
{
    // Result of an in-app purchase.
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Get-only; this interface offers no way to change the product.
        /// </summary>
        string ProductId { get; }

        // Finish an in-app purchase after it has been verified.
        void FinishPurchase();
    }
}
