using UnityEngine;

namespace GoogleMobileAds.Api
{
    // Types

    public enum PurchaseResolutionType {
        /// <summary>
        /// Failure is 0, so a default value reads as failure.
        /// </summary>
        Failure = 0, // 0x00000000
        Success = 1, // 0x00000001
        Cancelled = 2, // 0x00000002
        InvalidProduct = 3, // 0x00000003
    }
}
