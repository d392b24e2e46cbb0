/*
 * Callback contract that receives a custom in-app purchase to process.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchaseProcessor {
        
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
