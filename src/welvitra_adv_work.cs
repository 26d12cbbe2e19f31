/*
 * A Unity component that turns Google Mobile Ads banner and interstitial callbacks into static int
 * flags. Each handler sets its flag to 1 on load, open or leave, or to -1 on failure or close; 0
 * means no event yet. Other code can poll these flags, and can drive ads through the static Act_
 * methods without holding an instance. Start must run before Act_Show_Banner or Act_Hide_Banner is
 * called, because it creates the shared banner. Update runs a small timer that reloads the
 * interstitial when other code rewinds it.
 */
using UnityEngine;
using System;

public class welvitra_adv_work : MonoBehaviour {

	
	bool debug = false;
	private static bool _instanceFound;

	/// <summary>
	/// While this is 0, Act_Show_Banner returns without showing anything; any other value lets the
	/// banner show.
	/// </summary>
	public static int	g_n_AllowBannerShow = 0;

	public static string g_str_Admob_event_msg00;
	public static string g_str_Admob_event_msg01;
	public static string g_str_Admob_event_msg02;
	public static string g_str_Admob_event_msg03;
	public static string g_str_Admob_event_msg04;
	public static string g_str_Admob_event_msg05;
	public static string g_str_Admob_event_msg06;
	public static string g_str_Admob_event_msg07;
	public static string g_str_Admob_event_msg08;
	public static string g_str_Admob_event_msg09;

	public static long	g_l_time_leave = 0;
	public static long	g_l_time_back = 0;

	/// <summary>
	/// Both timestamps are in whole seconds since DateTime's tick origin. They are set in
	/// OnApplicationPause and also cleared by the interstitial actions.
	/// </summary>
	public static long	g_l_time_app_pause = 0;
	public static long	g_l_time_app_resume = 0;


	public static int	g_n_BannerReceive = 0;
	public static int	g_n_BannerPresentScreen = 0;
	public static int	g_n_BannerLeaveApp = 0;
	public static int	g_n_BannerShow = 0;

	public static int	g_n_InterReceive = 0;
	public static int	g_n_InterPresentScreen = 0;
	public static int	g_n_InterLeaveApp = 0;

	/// <summary>
	/// Static so the static Act_ methods can reach it. It stays null until Start has run.
	/// </summary>
	private static GoogleMobileAdBanner banner1;

	// Use this for initialization
	void Start () {
		GoogleMobileAd.Init();

		GoogleMobileAd.OnInterstitialLoaded += OnReceiveAdInterstitial;
		GoogleMobileAd.OnInterstitialOpened += OnPresentScreenInterstitial;
		GoogleMobileAd.OnInterstitialFailedLoading += OnFailedToReceiveAdInterstitial;
		GoogleMobileAd.OnInterstitialLeftApplication += OnLeaveApplicationInterstitial;
		GoogleMobileAd.OnInterstitialClosed += OnDismissScreenInterstitial;
		
		// Only one banner is created, and it is top-centred. With ShowOnLoad false it stays hidden
		// after loading until Act_Show_Banner is called.
		banner1 = GoogleMobileAd.CreateAdBanner (TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
		
		banner1.OnLoadedAction += OnReceiveAd; 
		banner1.OnClosedAction += OnDismissScreen;
		banner1.OnFailedLoadingAction += OnFailedToReceiveAd; 
		banner1.OnLeftApplicationAction += OnLeaveApplication;
		banner1.OnOpenedAction += OnPresentScreen; 
		
		banner1.ShowOnLoad=false;

		// Preloads the first interstitial so a later show call has an ad ready.
		GoogleMobileAd.LoadInterstitialAd();
	}

	// 광고가 왔을 때 (Banner default length)
	// This method is invoked when an ad request has been successfully filled.
	void OnReceiveAd(GoogleMobileAdBanner banner) { 
		
		if (debug) { Debug.Log(this.GetType().ToString() + " - OnReceiveAd() Fired."); }
		g_n_BannerReceive = 1;
	} 
	// 광고가 안왔을 때 (Banner default length)
	// This method is invoked when an ad request failed to get an ad.
	void OnFailedToReceiveAd(GoogleMobileAdBanner banner) { 
		
		// -1 marks a failure, so it is not confused with 0, which means no response yet.
		g_n_BannerReceive = -1;
	
	}
	// 광고 클릭 시 앱안에서 열렸을 때. 	(Banner default length)
	// This method is invoked when a click causes an activity to open, such as a browser.
	void OnPresentScreen(GoogleMobileAdBanner banner) { 
		
		if (debug) { Debug.Log(this.GetType().ToString() + " - OnPresentScreen() Fired.");}
		
		g_n_BannerPresentScreen = 1;
	}
	// 광고를 닫아줬을 때. 	(Banner default length)
	// This method is invoked when an embedded view will close.
	void OnDismissScreen(GoogleMobileAdBanner banner) { 
		
		if (debug) { Debug.Log(this.GetType().ToString() + " - OnDismissScreen() Fired."); }

		g_n_BannerPresentScreen = -1;
	}
	// 광고 클릭 시 앱안에서 열렸을 때.
	// This method is invoked when an activity that causes a click, such as a browser, will open.
	void OnLeaveApplication(GoogleMobileAdBanner banner) { 
		
		if (debug) { Debug.Log(this.GetType().ToString() + " - OnLeaveApplication() Fired.");}

		g_n_BannerLeaveApp = 1;
	}
	
	void OnReceiveAdInterstitial() { 
		
		if (debug) { Debug.Log(this.GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");}

		g_n_InterReceive = 1;
	} 
	
	void OnFailedToReceiveAdInterstitial() { 
		
		g_n_InterReceive = -1;
	}
	
	void OnPresentScreenInterstitial() { 
		
		if (debug) { Debug.Log(this.GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");}
		
		g_n_InterPresentScreen = 1;
	}
	
	void OnDismissScreenInterstitial() { 
		
		if (debug) { Debug.Log(this.GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");}

		g_n_InterPresentScreen = -1;
	}
	
	void OnLeaveApplicationInterstitial() { 
		
		if (debug) { Debug.Log(this.GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");}
		
		g_n_InterLeaveApp = 1;
	}
	
	void OnAdShown() {
		if (debug) { Debug.Log(this.GetType().ToString() + " - OnAdShown() Fired.");}
		
		g_n_BannerShow = 1;
	}
	
	void OnAdHidden() {
		if (debug) { Debug.Log(this.GetType().ToString() + " - OnAdHidden() Fired.");}
		
		g_n_BannerShow = -1;
	}

	
	
	
	void OnEnable()
	{

	}
	void OnDisable()
	{

	}
	/// <summary>
	/// The interstitial events belong to the static GoogleMobileAd class, so they are detached here
	/// to stop it calling handlers on a destroyed object.
	/// </summary>
	void OnDestroy()
	{
		GoogleMobileAd.OnInterstitialLoaded -= OnReceiveAdInterstitial;
		GoogleMobileAd.OnInterstitialOpened -= OnPresentScreenInterstitial;
		GoogleMobileAd.OnInterstitialFailedLoading -= OnFailedToReceiveAdInterstitial;
		GoogleMobileAd.OnInterstitialLeftApplication -= OnLeaveApplicationInterstitial;
		GoogleMobileAd.OnInterstitialClosed -= OnDismissScreenInterstitial;
	}

	void OnApplicationPause(bool pauseStatus) {

		// On pause, the pause time is recorded and the resume time cleared. On resume, only the
		// resume time is set. Ticks count 100 ns units, so dividing by 10,000,000 gives seconds.
		if(pauseStatus) {
			g_l_time_app_resume = 0;
			g_l_time_app_pause = DateTime.Now.Ticks / 10000000;

		}else {
			g_l_time_app_resume = DateTime.Now.Ticks / 10000000;
		}

	}

	public static	void	Act_Show_Banner () {
		if(g_n_AllowBannerShow == 0) {
			return;
		}
		banner1.Show();
	}

	public static	void	Act_Hide_Banner () {

		banner1.Hide();
	}
	public static	void	Act_Load_Banner () {
	
	}

	public static	void	Act_Show_InterAd () {
		// Clears the resume stamp before the ad shows, so a nonzero value seen later comes from a
		// resume after this call.
		g_l_time_app_resume = 0;
		GoogleMobileAd.ShowInterstitialAd();
	}

	public static	void	Act_LoadShow_InterAd () {
		g_l_time_app_resume = 0;

		// Loads only when no interstitial is marked as received (flag 0 or -1). The show call
		// below runs either way.
		if (g_n_InterReceive != 1) {
			GoogleMobileAd.LoadInterstitialAd ();
		}
		
		GoogleMobileAd.ShowInterstitialAd();
	}

	public static	void	Act_Load_InterAd () {

		if(g_n_InterReceive != 1) {
			GoogleMobileAd.LoadInterstitialAd();
		}
	}

	public static	void	Act_Start_InterAd () {
		g_l_time_app_resume = 0;

		GoogleMobileAd.StartInterstitialAd();
	}

	/// <summary>
	/// Below 2 the timer counts up and reloads the interstitial when it crosses 2. From 2 to 5 it
	/// only counts. At 5 it is parked at 10. The initial 3 starts it in the counting phase, so no
	/// reload happens at startup. Setting it to 0 gives a reload about two seconds later.
	/// </summary>
	public	static	float	g_f_Time2ReloadInterAdv = 3.0f;
	public static	float	g_f_Time2Cal = 0.0f;
	public static	float	g_f_Time2Cal_Banner = 0.0f;
	void Update () {
		if (g_f_Time2ReloadInterAdv < 2.0f) {
			g_f_Time2ReloadInterAdv += Time.deltaTime;
			if(g_f_Time2ReloadInterAdv >= 2.0f) {
				GoogleMobileAd.LoadInterstitialAd();
			}
		}
		// This test runs in the same frame as the reload. For example, 1.9 plus a 0.2 delta gives
		// 2.1, which triggers the load, and then this branch adds 0.2 more, giving 2.3.
		if (g_f_Time2ReloadInterAdv >= 2.0f && g_f_Time2ReloadInterAdv < 5.0f) {
			g_f_Time2ReloadInterAdv += Time.deltaTime;
			if(g_f_Time2ReloadInterAdv >= 5.0f) {
				// 10 lies outside both ranges, so Update does nothing until other code sets the
				// timer below 5 again.
				g_f_Time2ReloadInterAdv = 10.0f;
			}
		}
	}
	
}
