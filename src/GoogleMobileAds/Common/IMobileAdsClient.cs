namespace GoogleMobileAds.Common
{
    // Controls the initialization of the Mobile Ads SDK.
    public interface IMobileAdsClient
    {
        // Initializes the Google Mobile Ads SDK.
        void Initialize(string appId);

        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Volume is a fraction from 0 (silent) to 1 (full).
        /// </summary>
        void SetApplicationVolume(float volume);
    }
}
