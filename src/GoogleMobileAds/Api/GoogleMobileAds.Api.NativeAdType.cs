using UnityEngine;

namespace GoogleMobileAds.Api
{
    // Types

    public enum NativeAdType {
        /// <summary>
        /// There is only one native ad type, with value 0.
        /// </summary>
        CustomTemplate = 0, // 0x00000000
    }
}
