/*
 * Platform ad-loader contract: LoadAd takes a request, and outcomes arrive through the failure
 * event or the custom-native-template-loaded event.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface IAdLoaderClient {
        
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;


        void LoadAd(AdRequest request);
    }
}
