// Stand-in for the AdColony service (namespace AdColony): it shows no ad; requests for configured
// zones are answered at once, and the host may expire a loaded ad.
using System;
using UnityEngine;

namespace AdColony
{
	public enum AdOrientationType { AdColonyOrientationAll }

	public class AppOptions
	{
		public AdOrientationType AdOrientation;
	}

	public class AdOptions
	{
		public bool ShowPrePopup, ShowPostPopup;
	}

	public class InterstitialAd
	{
		public string ZoneId;
		internal bool rewarded;
	}

	public static class Ads
	{
		public static event Action<InterstitialAd> OnRequestInterstitial, OnClosed, OnExpiring;
		public static event Action<string, bool, string, int> OnRewardGranted;
		public static string appId;
		public static string[] zoneIds = new string[0];
		/// <summary>Host: while false, requests get no ad; while skipped is true, a rewarded video is skipped.</summary>
		public static bool fill = true, skipped;

		public static void Configure (string appId, AppOptions options, string[] zoneIds)
		{
			Ads.appId = appId;
			Ads.zoneIds = zoneIds;
		}

		/// <summary>A configured zone gets its ad at once; another gets nothing.</summary>
		public static void RequestInterstitialAd (string zoneId, AdOptions options)
		{
			if (Array.IndexOf (zoneIds, zoneId) < 0)
			{
				Debug.Log ("AdColony zone " + zoneId + " is not configured");
				return;
			}
			if (!fill)
			{
				return;
			}
			OnRequestInterstitial?.Invoke (new InterstitialAd { ZoneId = zoneId, rewarded = options != null && (options.ShowPrePopup || options.ShowPostPopup) });
		}

		/// <summary>A rewarded ad grants its reward, with success false when skipped, then every ad closes.</summary>
		public static void ShowAd (InterstitialAd ad)
		{
			Debug.Log ("AdColony ad of zone " + ad.ZoneId + " shown");
			if (ad.rewarded)
			{
				OnRewardGranted?.Invoke (ad.ZoneId, !skipped, "reward", 1);
			}
			OnClosed?.Invoke (ad);
		}

		/// <summary>Host: a loaded ad expires.</summary>
		public static void Expire (InterstitialAd ad) => OnExpiring?.Invoke (ad);

		internal static void Reset ()
		{
			OnRequestInterstitial = OnClosed = OnExpiring = null;
			OnRewardGranted = null;
			appId = null;
			zoneIds = new string[0];
			fill = true;
			skipped = false;
		}
	}
}
