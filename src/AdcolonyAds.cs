/*
 * Loads and shows AdColony ads for two zones, one interstitial and one rewarded, and tracks which
 * ad is ready in each. On Start it configures the SDK with the app id and both zone ids,
 * subscribes handlers to the SDK's static events, and then requests one ad per zone. The request
 * callback stores the returned ad in _ad or _rewardedAd by zone id, and the close and expiry
 * callbacks clear that field and request a replacement. The Play methods show a stored ad only
 * when one is present. A successful reward grant raises the static OnRewardedCompleted event.
 */
using UnityEngine;
using AdColony;

public class AdcolonyAds : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it points at whichever copy woke last.
    /// </summary>
    public static AdcolonyAds instance;

    public InterstitialAd _ad;
    public InterstitialAd _rewardedAd;


    public delegate void actionRewardedCompleted();
    public static event actionRewardedCompleted OnRewardedCompleted;
    static System.Action<string, bool, string, int> bt;
    /// <summary>
    /// Each handler is kept in a field so OnDestroy can remove the same delegate instance; a new
    /// lambda written there would match nothing and unsubscribe nothing.
    /// </summary>
    System.Action<InterstitialAd> requested, closed, expiring;
    System.Action<string, bool, string, int> granted;


    void Awake()
    {
        instance = this;


    }

    void Start()
    {
        InitAdcolony();
    }

    // The SDK's events are static, so a reloaded scene's copy would add its handlers beside these.
    void OnDestroy()
    {
        AdColony.Ads.OnRequestInterstitial -= requested;
        AdColony.Ads.OnClosed -= closed;
        AdColony.Ads.OnExpiring -= expiring;
        AdColony.Ads.OnRewardGranted -= granted;
    }



    /// <summary>
    /// The order matters: handlers must be subscribed before the first requests go out, or an ad
    /// that loads at once would arrive with no handler and never be stored.
    /// </summary>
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
        AdColony.Ads.Configure(DorbeVan.AdcolonyAppId, appOptions, new string[] { DorbeVan.AdcolonyInterstitialZoneID, DorbeVan.AdcolonyRewardedZoneID });
    }
    public void RegisterForAdsCallbacks()
    {
        // The assignment inside the += stores the lambda in its field and subscribes that same
        // instance in one expression.
        AdColony.Ads.OnRequestInterstitial += requested = (ad) =>
        {

            // Ads from any other zone match neither branch and are ignored.
            if (ad.ZoneId == DorbeVan.AdcolonyInterstitialZoneID)
            {

                Debug.Log("Adcolony Interstitial Ad Registered");
                // The close and expiry callbacks below clear the field, so a spent ad is not
                // reported available.
                _ad = ad;
            }
            else if (ad.ZoneId == DorbeVan.AdcolonyRewardedZoneID)
            {
                Debug.Log("Adcolony Rewarded Ad Registered");
                _rewardedAd = ad;
            }



        };

        AdColony.Ads.OnClosed += closed = (ad) =>
        {
            if (ad.ZoneId == DorbeVan.AdcolonyInterstitialZoneID)
            {
                Debug.Log("Adcolony Interstitial ad Closed");
                _ad = null;
                // A replacement is requested at once so the next show point is likely to find an
                // ad loaded.
                RequestIntersitialAd();
            }
            else if (ad.ZoneId == DorbeVan.AdcolonyRewardedZoneID)
            {
                Debug.Log("Adcolony Rewarded ad Closed");
                _rewardedAd = null;
                RequestRewardedAd();
            }

        };

        AdColony.Ads.OnExpiring += expiring = (ad) =>
        {
            if (ad.ZoneId == DorbeVan.AdcolonyInterstitialZoneID)
            {
                Debug.Log("Adcolony Interstitial ad Expire And Requesting new Ad");
                _ad = null;
                RequestIntersitialAd();
            }
            else if (ad.ZoneId == DorbeVan.AdcolonyRewardedZoneID)
            {
                Debug.Log("Adcolony Rewarded ad Expire And Requesting new Ad");
                _rewardedAd = null;
                RequestRewardedAd();
            }
        };

        // zoneId, name and amount are not read, so a successful grant from either zone raises the
        // same event.
        AdColony.Ads.OnRewardGranted += granted = (zoneId, success, name, amount) =>
        {
            // A skipped video is reported with success false and earns nothing.
            if (!success)
            {
                return;
            }
            Debug.Log("Give Reward To The User");
            OnRewardedCompleted();
        };
    }

    public void RequestIntersitialAd()
    {
        Debug.Log("Requesting Interstitial - Adcolony");
        // The interstitial is requested with null options, and so without the pop-ups the rewarded
        // request turns on.
        AdColony.Ads.RequestInterstitialAd(DorbeVan.AdcolonyInterstitialZoneID, null);
    }


    /// <summary>
    /// When no ad is stored, nothing is shown and only a log line is written; callers can check
    /// IsInterstitialAvailable first.
    /// </summary>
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
        return _ad != null;
    }




    /// <summary>
    /// Rewarded video goes through the same RequestInterstitialAd call, and only the zone id routes
    /// the result to _rewardedAd in the request callback.
    /// </summary>
    public void RequestRewardedAd()
    {
        Debug.Log("Requesting Rewarded Video - Adcolony");
        AdOptions options = new AdOptions();
        options.ShowPrePopup = true;
        options.ShowPostPopup = true;
        AdColony.Ads.RequestInterstitialAd(DorbeVan.AdcolonyRewardedZoneID, options);
    }

    /// <summary>
    /// Showing does not clear _rewardedAd; the OnClosed handler does that once the ad is dismissed.
    /// </summary>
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
                
        return _rewardedAd != null;
    }

}
