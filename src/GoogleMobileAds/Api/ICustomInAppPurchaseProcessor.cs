namespace GoogleMobileAds.Api
{
    // An interface that developers can implement to process custom in-app purchases. 
    public interface ICustomInAppPurchaseProcessor
    {
        // Handles processing of completed in-app purchases.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
