/*
 * Enumerations for the ad API's native ad type and user gender.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
