using UnityEngine;

/// <summary>
/// Persistent singleton holding ad IDs set in the inspector. Awake copies them into static fields
/// that AdmobScript and the other ad classes read.
/// </summary>
public class DorbeVan : MonoBehaviour
{

	public static DorbeVan instance;

	//Admob IDs Variables
	[Header("Admob Ads IDs")]
	public string AndroidBannerId;

	public string AndroidInterstitialId;



	[Space(20)]
	public string IosBannerId;
	public string IosInterstitialId;


	//Unity Ads
	[Header("Unity Ads IDs")]
	public string AndroidUnityAdId;

	public string IosUnityAdId;

	//Adcolony Ads IDs
	[Header("Adcolony Ads IDs")]
	public string AndroidAdcolonyAppID;
	public string AndroidInterstitialZoneID;
	public string AndroidRewardedZoneID;

	[Space(20)]
	public string iOSAdcolonyAppID;
	public string iOSInterstitialZoneID;
	public string iOSRewardedZoneID;


	//Global Ads IDs For All Platforms
	public static string bannerId;
	public static string interstitiaId;
	public static string unityId;

	//Global Ads IDs For All Platforms
	public static string AdcolonyAppId;
	public static string AdcolonyInterstitialZoneID;
	public static string AdcolonyRewardedZoneID;


	/// <summary>
	/// Set once the first banner exists. Nothing resets it, so it stays true for the rest of the
	/// run.
	/// </summary>
	public static bool defalultInit = false;


	void Awake()
	{

		// A duplicate from a scene reload is destroyed before it can overwrite the static IDs.
		if (instance)
		{

			DestroyImmediate(gameObject);

		}
		else
		{
			DontDestroyOnLoad(gameObject);
			instance = this;

			bool ios = Application.platform == RuntimePlatform.IPhonePlayer;
			bannerId = ios ? this.IosBannerId : this.AndroidBannerId;
			interstitiaId = ios ? this.IosInterstitialId : this.AndroidInterstitialId;
			unityId = ios ? IosUnityAdId : AndroidUnityAdId;
			AdcolonyAppId = ios ? iOSAdcolonyAppID : AndroidAdcolonyAppID;
			AdcolonyInterstitialZoneID = ios ? iOSInterstitialZoneID : AndroidInterstitialZoneID;
			AdcolonyRewardedZoneID = ios ? iOSRewardedZoneID : AndroidRewardedZoneID;

		}
	}

	// Use this for initialization
	void Start()
	{

	
	}



	//This function shows the BANNER ad.
	// Enter the BannerID from admin Panel and then just call this method.

	public static void ShowAddBanner(BannerAdPostion pos)
	{

		// The first call builds a top-centre banner so that HideBanner below has a bannerView to
		// hide and destroy. The chosen position then replaces it.
		if (!defalultInit) {
			AdmobScript.DefaultInitiliation ();
			defalultInit = true;
		}

		AdmobScript.HideBanner ();
		AdmobScript.bannerView.Destroy ();

		switch (pos) {
		case BannerAdPostion.TOP_LEFT:
			AdmobScript.InitBannerTopLeft ();
			break;

		case BannerAdPostion.TOP_CENTER:
			AdmobScript.InitBannerTopCenter ();
			break;

		case BannerAdPostion.TOP_RIGHT:
			AdmobScript.InitBannerTopRight ();
			break;

		case BannerAdPostion.BOTTOM_LEFT:
			AdmobScript.InitBannerBottomLeft ();
			break;

		case BannerAdPostion.BOTTOM_CENTER:
			AdmobScript.InitBannerBottomCenter ();
			break;
		
		case BannerAdPostion.BOTTOM_RIGHT:
			AdmobScript.InitBannerBottomRight ();
			break;

		// Unknown positions fall back to top centre.
		default:
			AdmobScript.InitBannerTopCenter ();
			break;
		}

	}

	//This function hides the ad.
	public static void HideAddBanner()
	{
		AdmobScript.HideBanner();
	}


	//This function shows the INTERSTITIAL ad.
	// Enter the INTERSTITIALID from admin Panel and then just call this method.
	public static void ShowInterstitial()
	{
		// Requires an AdmobScript object to have already run Awake.
		AdmobScript.instance.showInterstitial();
	}


	public static void ShowUnityAd()
	{
		UnityAdsHelper.ShowAd ();
	}

	public static void ShowAdcolonyInterstitial()
	{
		AdcolonyAds.instance.PlayIntersitialAd ();
	}

	public static bool IsAdcolonyRewardedAvailabe ()
	{
		return AdcolonyAds.instance.IsRewardedAvailable();
	}
	public static void ShowAdcolonyRewardedAd()
	{
		AdcolonyAds.instance.PlayRewardedAd ();
	}

}
