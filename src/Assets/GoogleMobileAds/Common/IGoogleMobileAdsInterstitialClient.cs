namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for managing an interstitial ad.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an intance of the interstitial view.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an ad for the interstitial view.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks if the interstitial ad is loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial view.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial view.
        /// </summary>
        void DestroyInterstitial();
    }
}
