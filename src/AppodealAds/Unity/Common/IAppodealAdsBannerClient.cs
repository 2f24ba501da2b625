/*
 * Operations a banner ad client provides: creating a view from an app key and an AdPosition,
 * loading an AODAdRequest, showing by an integer ad-type value, hiding, destroying, caching, and
 * per-network and caching settings.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
namespace AppodealAds.Unity.Common
{
    interface IAppodealAdsBannerClient
    {
        void CreateBannerView(string appKey, AdPosition position);
        void LoadAd(AODAdRequest request);
        bool IsLoaded();
        void ShowBannerView(int adTypes);
        void HideBannerView();
        void DestroyBannerView();
        void Cache();
        bool IsPrecache();
        bool ShowWithPriceFloor();
        void SetAutoCache(bool autoCache);
        void SetOnLoadedTriggerBoth(bool onLoadedTriggerBoth);
        void DisableNetwork(string adName);
        void ShowAdWithAdName(string adName);
    }
}
