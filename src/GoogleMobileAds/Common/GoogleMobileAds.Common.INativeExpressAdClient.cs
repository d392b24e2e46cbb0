/*
 * Native express ad view contract with the same shape as the banner one: create it with an ad
 * unit, size and position, then load, show, hide or destroy it.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface INativeExpressAdClient {

        /// <summary>
        /// Five lifecycle events; only the load-failure event carries AdFailedToLoadEventArgs, the
        /// rest use plain EventArgs.
        /// </summary>
        event EventHandler<System.EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<System.EventArgs> OnAdOpening;
        event EventHandler<System.EventArgs> OnAdClosed;
        event EventHandler<System.EventArgs> OnAdLeavingApplication;


        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
        
        void LoadAd(AdRequest request);
        
        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();
        
        void DestroyNativeExpressAdView();
    }
}
