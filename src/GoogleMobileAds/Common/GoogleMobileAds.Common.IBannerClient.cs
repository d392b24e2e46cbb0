/*
 * Platform banner contract: create a view for an ad unit, size and position, load requests into
 * it, then show, hide or destroy it, with events reporting the ad's lifecycle.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface IBannerClient {

        /// <summary>
        /// Only load failure carries its own argument type; the other four events use plain
        /// EventArgs.
        /// </summary>
        event EventHandler<System.EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<System.EventArgs> OnAdOpening;
        event EventHandler<System.EventArgs> OnAdClosed;
        event EventHandler<System.EventArgs> OnAdLeavingApplication;


        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
