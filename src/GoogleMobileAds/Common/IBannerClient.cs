using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines a banner ad client interface.
    internal interface IBannerClient
    {
        // Ad event fired when the banner ad has been received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Ad event fired when the banner ad has failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Ad event fired when the banner ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Ad event fired when the banner ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Ad event fired when the application will leave from the banner ad.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a banner ad.
        void LoadAd(AdRequest request);

        // Shows the banner ad.
        void ShowBannerView();

        // Hides the banner ad.
        void HideBannerView();

        // Destroys the banner ad.
        void DestroyBannerView();
    }
}
