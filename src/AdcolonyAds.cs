using UnityEngine;
using AdColony;

/// <summary>
/// Keeps one loaded interstitial and one loaded rewarded ad, and requests a replacement whenever
/// one closes or expires.
/// </summary>
public class AdcolonyAds : MonoBehaviour
{

    public static AdcolonyAds instance;

    public InterstitialAd _ad;
    public InterstitialAd _rewardedAd;


    public delegate void actionRewardedCompleted();
    public static event actionRewardedCompleted OnRewardedCompleted;
    static System.Action<string, bool, string, int> bt;


    void Awake()
    {
        // The last instance to run Awake overwrites the static reference.
        instance = this;


    }

    void Start()
    {
        InitAdcolony();
    }



    private void InitAdcolony()
    {
        ConfigureAds();
        RegisterForAdsCallbacks();


        forRequesting();
    }

    public void forRequesting()
    {
        RequestIntersitialAd();
        RequestRewardedAd();
    }

   
    public void ConfigureAds()
    {
        AppOptions appOptions = new AppOptions();
        appOptions.AdOrientation = AdOrientationType.AdColonyOrientationAll;
        // Both zone IDs must be listed at configure time; the callbacks below sort loaded ads by
        // these same IDs.
        AdColony.Ads.Configure(DorbeVan.AdcolonyAppId, appOptions, new string[] { DorbeVan.AdcolonyInterstitialZoneID, DorbeVan.AdcolonyRewardedZoneID });
    }
    public void RegisterForAdsCallbacks()
    {
        // Rewarded ads are loaded through RequestInterstitialAd too, so this one callback receives
        // both kinds and the zone ID decides which field to fill.
        AdColony.Ads.OnRequestInterstitial += (ad) =>
        {

            if (ad.ZoneId == DorbeVan.AdcolonyInterstitialZoneID)
            {

                Debug.Log("Adcolony Interstitial Ad Registered");
                // The field stays set after the ad is shown, so the availability checks keep
                // reporting true until a new request's callback overwrites it.
                _ad = ad;
            }
            else if (ad.ZoneId == DorbeVan.AdcolonyRewardedZoneID)
            {
                Debug.Log("Adcolony Rewarded Ad Registered");
                _rewardedAd = ad;
            }



        };

        AdColony.Ads.OnClosed += (ad) =>
        {
            if (ad.ZoneId == DorbeVan.AdcolonyInterstitialZoneID)
            {
                Debug.Log("Adcolony Interstitial ad Closed");
                RequestIntersitialAd();
            }
            else if (ad.ZoneId == DorbeVan.AdcolonyRewardedZoneID)
            {
                Debug.Log("Adcolony Rewarded ad Closed");
                RequestRewardedAd();
            }

        };

        AdColony.Ads.OnExpiring += (ad) =>
        {
            if (ad.ZoneId == DorbeVan.AdcolonyInterstitialZoneID)
            {
                Debug.Log("Adcolony Interstitial ad Expire And Requesting new Ad");
                RequestIntersitialAd();
            }
            else if (ad.ZoneId == DorbeVan.AdcolonyRewardedZoneID)
            {
                Debug.Log("Adcolony Rewarded ad Expire And Requesting new Ad");
                RequestRewardedAd();
            }
        };

        AdColony.Ads.OnRewardGranted += (zoneId, success, name, amount) =>
        {
            Debug.Log("Give Reward To The User");
            // Throws if nothing has subscribed to OnRewardedCompleted, because the event is raised
            // without a null check.
            OnRewardedCompleted();
        };
    }

    public void RequestIntersitialAd()
    {
        Debug.Log("Requesting Interstitial - Adcolony");
        AdColony.Ads.RequestInterstitialAd(DorbeVan.AdcolonyInterstitialZoneID, null);
    }


    public void PlayIntersitialAd()
    {
        if (_ad != null)
        {
            AdColony.Ads.ShowAd(_ad);
        }
        else
        {
            Debug.Log("Interstitial Ads not ready");
        }
    }

    public bool IsInterstitialAvailable()
    {
        return !(_ad == null);
    }




    public void RequestRewardedAd()
    {
        Debug.Log("Requesting Rewarded Video - Adcolony");
        AdOptions options = new AdOptions();
        // The pre and post popups are asked for only on the rewarded zone; interstitials are
        // requested with no options.
        options.ShowPrePopup = true;
        options.ShowPostPopup = true;
        AdColony.Ads.RequestInterstitialAd(DorbeVan.AdcolonyRewardedZoneID, options);
    }

    public void PlayRewardedAd()
    {
        if (_rewardedAd != null)
        {
            AdColony.Ads.ShowAd(_rewardedAd);
        }
        else
        {
            Debug.Log("Rewarded Ads not ready");
        }
    }

    public bool IsRewardedAvailable()
    {
                
        return !(_rewardedAd == null);
    }

}
