namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the possible ad positions to display a BannerView on.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Members take integer values from 0 in order, so reordering them changes those values.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
