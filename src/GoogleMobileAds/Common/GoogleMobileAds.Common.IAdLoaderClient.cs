using UnityEngine;
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interfaces

    interface IAdLoaderClient {
        
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        
        // Events
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;


        /// <summary>
        /// The outcome arrives through the events above, not as a return value.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
