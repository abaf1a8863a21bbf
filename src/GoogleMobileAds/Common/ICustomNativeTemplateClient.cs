using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Assets are looked up by string key, and images come back as raw bytes for the caller to
    /// decode.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Gets the template id of the custom template ad.
        string GetTemplateId();

        // Gets the image bytes for the given key.
        byte[] GetImageByteArray(string key);

        // Gets a list of the custom asset names.
        List<string> GetAvailableAssetNames();

        // Gets the specified text for a given key.
        string GetText(string key);

        // Perform the click action of a custom asset type.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
