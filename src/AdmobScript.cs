using UnityEngine;

using System;
using GoogleMobileAds.Api;

/// <summary>
/// Persistent singleton that owns the AdMob banner and interstitial. Both are static, so every
/// caller shares the instance created last.
/// </summary>
public class AdmobScript : MonoBehaviour
{

	public static AdmobScript instance;

	public static BannerView bannerView;
	public static InterstitialAd interstitial;


	void Awake()
	{

		// A copy made when a scene loads again is destroyed at once, so instance keeps pointing at
		// the first object, which survives scene changes.
		if (instance)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}

	}

	// Use this for initialization
	void Start()
	{
		// Start runs after every Awake in the scene, so DorbeVan has already filled interstitiaId
		// if it is in the same scene.
		initAdmob ();


	}



	public void initAdmob ()
	{
		this.RequestInterstitial ();
	}

	/// <summary>
	/// Plain request with no targeting or extras.
	/// </summary>
	private AdRequest createAdRequest ()
	{
		return new AdRequest.Builder ()
			.Build ();
	}



	//Holds Banner Code.
	public static void InitBannerTopLeft() {

		// Each banner method replaces the static bannerView, so HideBanner acts only on the banner
		// created last.
		string adUnitId = DorbeVan.bannerId;


		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.TopLeft);
		// Load the banner with the request.
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		bannerView.Show();

	}

	//Holds Banner Code.

	public static void InitBannerTopRight() {

		string adUnitId = DorbeVan.bannerId;


		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.TopRight);
		// Load the banner with the request.
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		bannerView.Show();

	}

	public static void InitBannerTopCenter() {

		string adUnitId = DorbeVan.bannerId;

		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		// Load the banner with the request.
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		bannerView.Show();

	}

	//Holds Banner Code.

	public static void InitBannerBottomLeft() {

		string adUnitId = DorbeVan.bannerId;

		// Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.BottomLeft);
		// Load the banner with the request.
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		bannerView.Show();

	}

	public static void InitBannerBottomRight() {

		string adUnitId = DorbeVan.bannerId;

		// Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.BottomRight);
		// Load the banner with the request.
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		bannerView.Show();

	}

	public static void InitBannerBottomCenter() {

		string adUnitId = DorbeVan.bannerId;

		// Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		// Load the banner with the request.
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		bannerView.Show();

	}

	/// <summary>
	/// DorbeVan.ShowAddBanner builds this top-centre banner on its first call, so bannerView is
	/// never null when that method hides it.
	/// </summary>
	public static void DefaultInitiliation() {

		string adUnitId = DorbeVan.bannerId;

		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		// Load the banner with the request.
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		bannerView.Show();

	}



	public static void HideBanner() {


		// bannerView must already exist, or this throws; go through DorbeVan.ShowAddBanner first.
		bannerView.Hide();

	}

	//Holds Interstitial Ad code.
	public void RequestInterstitial()
	{

		string adUnitId = DorbeVan.interstitiaId;


		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);

		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		// Handlers go on each new InterstitialAd, since a fresh one is created for every load.
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		// Load the interstitial with the request.
		interstitial.LoadAd(this.createAdRequest());

	}

	public void showInterstitial()
	{

		// When nothing is loaded, this logs and requests one for the next call.
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			// An InterstitialAd shows only once, so a new one is loaded straight after Show for
			// the next call.
			RequestInterstitial();
		}	
		else 
		{
			Debug.LogError("Ops Interstitial Ad is not ready :( ");
			print("Interstitial is not ready yet.");
			RequestInterstitial();
		}


	}



	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}


	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}


}
