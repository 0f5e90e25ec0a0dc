namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Constant values for representing a user's gender for use in targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown comes first, so it is the default value, 0.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
