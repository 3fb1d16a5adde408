// Stands in for the Google Mobile Ads types that the ad-client interfaces in src/ name. No ad
// service is rebuilt: nothing here loads or shows an ad.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
