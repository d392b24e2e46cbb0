using UnityEngine;

namespace GoogleMobileAds.Api
{
    // Interfaces

    public interface ICustomInAppPurchaseProcessor {
        
        /// <summary>
        /// Handles one purchase, whose resolution is reported through RecordResolution.
        /// </summary>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
