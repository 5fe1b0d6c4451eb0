/*
 * Lists native ad formats; only a custom template format is declared.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
