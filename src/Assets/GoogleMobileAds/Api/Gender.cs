namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An object representing the AdMob Gender enum.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Indicates an unknown gender was set.  This is the default if gender is not set on the
        /// AdRequest.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Indicates gender has been set to male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Indicates gender has been set to female.
        /// </summary>
        Female = 2,
    }
}
