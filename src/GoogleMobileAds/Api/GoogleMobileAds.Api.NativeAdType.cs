/*
 * Native ad kinds; only CustomTemplate, value zero, is defined here.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum NativeAdType {
        CustomTemplate = 0,
    }
}
