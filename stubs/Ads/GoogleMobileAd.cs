// Stand-in for Stan's Assets "Google Mobile Ad" plugin (GoogleMobileAd, GoogleMobileAdBanner, GADBannerSize).
// No ad service here: an interstitial loads when asked, opens when shown and closes at once; a banner loads when
// created (Show and Hide draw nothing). Events fire on the game's thread: an interstitial's inside the call that
// causes them, a banner's load at the start of the next frame.
using System;
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public static class GoogleMobileAd
{
	public static event Action OnInterstitialLoaded = delegate { };
	/// <summary>
	/// This stub never raises the failed-loading or left-application events; the plugin raises them
	/// from the ad service.
	/// </summary>
	public static event Action OnInterstitialFailedLoading = delegate { };
	public static event Action OnInterstitialOpened = delegate { };
	public static event Action OnInterstitialClosed = delegate { };
	public static event Action OnInterstitialLeftApplication = delegate { };

	static bool interstitialLoaded;

	public static void Init() { }

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner();
		Engine.Later(banner.Loaded);	// its load finishes after its creator has set its events
		return banner;
	}

	public static void LoadInterstitialAd()
	{
		interstitialLoaded = true;
		OnInterstitialLoaded();
	}

	public static void StartInterstitialAd()
	{
		LoadInterstitialAd();
		ShowInterstitialAd();
	}

	public static void ShowInterstitialAd()
	{
		if (!interstitialLoaded) return;
		interstitialLoaded = false;
		OnInterstitialOpened();
		OnInterstitialClosed();
	}
}

public class GoogleMobileAdBanner
{
	public event Action<GoogleMobileAdBanner> OnLoadedAction = delegate { };
	public event Action<GoogleMobileAdBanner> OnFailedLoadingAction = delegate { };
	public event Action<GoogleMobileAdBanner> OnOpenedAction = delegate { };
	public event Action<GoogleMobileAdBanner> OnClosedAction = delegate { };
	public event Action<GoogleMobileAdBanner> OnLeftApplicationAction = delegate { };
	public bool ShowOnLoad = true;

	internal void Loaded()
	{
		OnLoadedAction(this);
	}
	public void Show() { }
	public void Hide() { }
}
