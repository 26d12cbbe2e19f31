// Stand-in for Stan's Assets "Google Mobile Ad" plugin (GoogleMobileAd, GoogleMobileAdBanner, GADBannerSize).
// No ad service here: an interstitial loads when asked, opens when shown and closes at once; a banner loads when
// created and shows and hides on request. Events fire on the game's thread, inside the call that causes them.
using System;
using UnityEngine;

public enum GADBannerSize { BANNER, SMART_BANNER, FULL_BANNER, LEADERBOARD, MEDIUM_RECTANGLE }

public static class GoogleMobileAd
{
	public static event Action OnInterstitialLoaded = delegate { };
	public static event Action OnInterstitialFailedLoading = delegate { };
	public static event Action OnInterstitialOpened = delegate { };
	public static event Action OnInterstitialClosed = delegate { };
	public static event Action OnInterstitialLeftApplication = delegate { };

	static bool interstitialLoaded;
	/// <summary>How many interstitials were shown (the player reports it).</summary>
	public static int InterstitialsShown;
	public static bool IsInited { get; private set; }

	public static void Init() { IsInited = true; }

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
		InterstitialsShown++;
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
	public bool IsLoaded { get; private set; }
	public bool IsOnScreen { get; private set; }

	internal void Loaded()
	{
		IsLoaded = true;
		OnLoadedAction(this);
		if (ShowOnLoad) Show();
	}
	public void Show() { IsOnScreen = true; }
	public void Hide() { IsOnScreen = false; }
}
