/*
 * Drives a native express ad view through its lifecycle: create, load with a request, show, hide
 * and destroy. Events report loading, failure, opening, closing and leaving the app.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView (
            string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Places the view at explicit x and y coordinates instead of a preset AdPosition.
        /// </summary>
        void CreateNativeExpressAdView (
            string adUnitId, AdSize adSize, int x, int y);

        void LoadAd (AdRequest request);

        void ShowNativeExpressAdView ();

        void HideNativeExpressAdView ();

        void DestroyNativeExpressAdView ();
    }
}
