using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Assets are looked up by key. GetAvailableAssetNames lists the keys that GetImageByteArray,
    /// GetText and PerformClick can use.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        // Return the asset for the template with the given key.
        byte[] GetImageByteArray(string key);

        // Return a list of all available template assets.
        List<string> GetAvailableAssetNames();

        // Return the value of the template asset as a string.
        string GetText(string key);

        // Simulates a click on the template asset with the given name.
        void PerformClick(string assetName);

        // Records an impression on this ad.
        void RecordImpression();
    }
}
