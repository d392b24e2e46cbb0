/*
 * Exposes a purchase's product id and lets its handler record how the purchase resolved.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchase {

        string ProductId
        {
            get;
        }
        

        void RecordResolution(PurchaseResolutionType resolution);
    }
}
