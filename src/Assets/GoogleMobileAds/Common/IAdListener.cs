namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for listening to events from an ad view.
    /// </summary>
    internal interface IAdListener
    {
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}
