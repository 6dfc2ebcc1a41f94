// Stand-in for the AdMob service (GoogleMobileAds.Api): it shows no ad; banners and interstitials
// report what was asked of them and raise their events at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class BannerView
	{
		public readonly string adUnitId;
		public readonly AdSize size;
		public readonly AdPosition position;
		public bool loaded, shown;

		public BannerView (string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.size = size;
			this.position = position;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			Debug.Log ("AdMob banner " + adUnitId + " loaded at " + position);
		}

		public void Show ()
		{
			shown = true;
			Debug.Log ("AdMob banner shown at " + position);
		}

		public void Hide ()
		{
			shown = false;
			Debug.Log ("AdMob banner hidden at " + position);
		}

		public void Destroy ()
		{
			shown = loaded = false;
			Debug.Log ("AdMob banner destroyed at " + position);
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class InterstitialAd
	{
		/// <summary>Host: while true, there is no network and every load fails.</summary>
		public static bool offline;
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd (string adUnitId) => this.adUnitId = adUnitId;

		/// <summary>An empty unit id, or no network, fails to load.</summary>
		public void LoadAd (AdRequest request)
		{
			loaded = !string.IsNullOrEmpty (adUnitId) && !offline;
			if (loaded)
			{
				OnAdLoaded?.Invoke (this, EventArgs.Empty);
			}
			else
			{
				OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = offline ? "no network" : "no ad unit id" });
			}
		}

		public bool IsLoaded () => loaded;

		/// <summary>Opens and closes at once; the ad is used up.</summary>
		public void Show ()
		{
			if (!loaded)
			{
				return;
			}
			loaded = false;
			Debug.Log ("AdMob interstitial " + adUnitId + " shown");
			OnAdOpening?.Invoke (this, EventArgs.Empty);
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
