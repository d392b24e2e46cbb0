using UnityEngine;

namespace GoogleMobileAds.Api
{
    // Interfaces

    public interface ICustomInAppPurchase {

        string ProductId
        {
            get;
        }
        

        /// <summary>
        /// Reports how the purchase named by ProductId was resolved.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
