using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Represents a Custom Native Template AD.
    public interface ICustomNativeTemplateClient
    {
        // Gets the id of the ad template.
        string GetTemplateId();

        // Gets the image byte array for an asset with type image.
        byte[] GetImageByteArray(string key);

        // Gets the list of available image and string asset names.
        List<string> GetAvailableAssetNames();

        // Gets a string asset that has the provided key.
        string GetText(string key);

        // Performs a click on the native AD asset identifed by assetName.
        void PerformClick(string assetName);

        // Records an impression attributed to this native AD.
        void RecordImpression();
    }
}
