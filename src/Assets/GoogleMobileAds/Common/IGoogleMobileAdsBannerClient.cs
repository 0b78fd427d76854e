namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for managing a banner view.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates an intance of the banner view with the specified ad size and position.
        /// This also sets the ad unit ID and ad size properties of the BannerView object.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad for the banner view.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view if its visibility is set completely or partially off the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys an instance of the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
