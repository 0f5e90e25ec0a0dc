namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the kinds of native ads your app can request when they become available
    /// to your application.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Identifies a native ad that uses a custom ad format for its assets.
        /// </summary>
        CustomTemplate
    }
}
