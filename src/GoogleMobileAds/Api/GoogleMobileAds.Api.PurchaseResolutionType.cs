/*
 * Four outcomes a purchase can be recorded with, from Failure at zero to InvalidProduct at three.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType {
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3,
    }
}
