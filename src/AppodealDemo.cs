/*
 * Wraps one ad client that every scene shares. Inicijalizuj creates it on the first call, then
 * turns on auto caching and caches an ad. The show methods record which kind was shown. The
 * callbacks reach the level's GuiPrikaz through Igra.igraSkript: a reward reports the watched
 * video, and a closed interstitial continues to the next level. Inicijalizuj must run before the
 * other calls, since they all use the static client.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class AppodealDemo : MonoBehaviour, IAdListener {
	public string kljucAplikacije = "appodeal-kljuc";
	// One client for the whole run. Its listener may be the menu's instance, so the callbacks
	// use only statics.
	static IAppodealAdsBannerClient klijent;
	static bool velikaPrikazana;

	public void Inicijalizuj () {
		if (klijent == null) {
			klijent = new AppodealAdsClient(this);
			klijent.CreateBannerView(kljucAplikacije, AdPosition.BottomPortrait);
			klijent.SetAutoCache(true);
			klijent.Cache();
		}
	}

	/// <summary>
	/// Both checks ask the same client, so one ready ad answers for either kind.
	/// </summary>
	public bool VideoReklamaUcitana () { return klijent.IsLoaded(); }
	public bool VelikaReklamaUcitana () { return klijent.IsLoaded(); }

	public void PrikaziVideoReklamu () {
		velikaPrikazana = false;
		klijent.ShowBannerView(AppodealAdsClient.RewardedVideo);
	}

	public void PrikaziVelikuReklamu () {
		velikaPrikazana = true;
		klijent.ShowBannerView(AppodealAdsClient.Interstitial);
	}

	public void FireRewardUser (int amount) {
		Igra.igraSkript.guiSkript.VideoOdgledan();
	}

	public void FireAdClosed () {
		// Only an interstitial moves on; closing a rewarded video does nothing here.
		if (velikaPrikazana) Igra.igraSkript.guiSkript.ReklamaVelikaPreSledecegNivoaPrikazanaIZatvorena();
	}

	public void FireAdLoaded () { }
	public void FireAdFailedToLoad (string message) { }
	public void FireAdOpened () { }
	public void FireAdClosing () { }
	public void FireAdLeftApplication () { }
}
