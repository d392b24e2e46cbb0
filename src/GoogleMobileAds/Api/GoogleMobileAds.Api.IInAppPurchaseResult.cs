/*
 * A completed purchase result, carrying its product id and a call that finishes it.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult {


        string ProductId
        {
            get;
        }

        void FinishPurchase();
    }
}
