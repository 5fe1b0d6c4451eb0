using GoogleMobileAds.Common;


namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender.
    /// </summary>
    public enum Gender
    {
        /// Unknown Gender
        Unknown,
        /// Male Gender
        Male,
        /// Female Gender
        Female
    }
}
