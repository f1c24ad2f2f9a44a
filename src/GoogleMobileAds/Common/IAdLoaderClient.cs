/*
 * Contract for a loader that takes an ad request and reports, through events, either a failure or
 * a loaded custom native template ad.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
  internal interface IAdLoaderClient
  {
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Custom native template ad
    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    // Methods
    void LoadAd(AdRequest request);
  }
}
