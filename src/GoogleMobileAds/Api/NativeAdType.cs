/*
 * Native ad kinds; CustomTemplate is the only member, with value 0.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType {

        CustomTemplate
    }
}
