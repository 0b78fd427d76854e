namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the type of placement of the ad.  This determines where the banner ad is
    /// placed within the game's view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Indicates that the ad is placed at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Indicates that the ad is placed at the bottom of the screen.
        /// </summary>
        Bottom = 1,
    }
}
