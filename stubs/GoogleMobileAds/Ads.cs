// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service: no ad is
// fetched or drawn; loading, showing and destroying an interstitial are logged.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Interstitial ad " + adUnitId + " loaded");
        }

        public void Show()
        {
            if (loaded)
                Debug.Log("Interstitial ad " + adUnitId + " shown");
        }

        public void Destroy()
        {
            loaded = false;
            Debug.Log("Interstitial ad " + adUnitId + " destroyed");
        }
    }
}
