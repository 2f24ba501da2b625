// A plain stand-in for the ad service, no network: a cached ad is ready until shown.
using AppodealAds.Unity.Api;

namespace AppodealAds.Unity.Common {
	internal class AppodealAdsClient : IAppodealAdsBannerClient {
		public const int Interstitial = 1, RewardedVideo = 2;
		IAdListener listener;
		bool ready, autoCache;

		public AppodealAdsClient (IAdListener listener) { this.listener = listener; }

		public void CreateBannerView (string appKey, AdPosition position) { }
		public void LoadAd (AODAdRequest request) { Cache(); }
		public bool IsLoaded () { return ready; }

		public void ShowBannerView (int adTypes) {
			if (!ready) return;
			ready = false;
			System.Console.WriteLine(adTypes == RewardedVideo ? "[reklama] video" : "[reklama] velika");
			listener.FireAdOpened();
			if (adTypes == RewardedVideo) listener.FireRewardUser(1);
			listener.FireAdClosed();
			if (autoCache) Cache();
		}

		public void HideBannerView () { }
		public void DestroyBannerView () { ready = false; }
		public void Cache () { ready = true; listener.FireAdLoaded(); }
		public bool IsPrecache () { return false; }
		public bool ShowWithPriceFloor () { bool was = ready; ShowBannerView(Interstitial); return was; }
		public void SetAutoCache (bool autoCache) { this.autoCache = autoCache; }
		public void SetOnLoadedTriggerBoth (bool onLoadedTriggerBoth) { }
		public void DisableNetwork (string adName) { }
		public void ShowAdWithAdName (string adName) { ShowBannerView(Interstitial); }
	}
}
