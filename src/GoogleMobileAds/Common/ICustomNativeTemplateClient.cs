using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Warning: Do not rename these functions without changing the exported names in the iOS bridge
    /// as there are no compile time checks for this.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Returns the template ID associated with this native ad, for getting the Dfp template.
        string GetTemplateId();

        // Returns a byte array representation of the image asset for the given asset name.
        byte[] GetImageByteArray(string key);

        // Returns a list of all available asset names. The strings can be either the exported
        // constants GADUCustomNativeAssetDfpImages or GADUCustomNativeAssetCustomStrings, or any
        // other custom defined asset name.
        List<string> GetAvailableAssetNames();

        // Gets a string resource with the given key.
        string GetText(string key);

        // Performs a click to this ad.
        void PerformClick(string assetName);

        // Records an impression for this ad.
        void RecordImpression();
    }
}
