/*
 * Checks the game's ad wiring through the engine host: AdMob banners and interstitials, AdColony
 * interstitial and rewarded ads, Unity Ads videos, items that a rewarded ad unlocks for good, and
 * the back button on Escape. Most tests open scene 0 so the ad objects exist, drive them through
 * DorbeVan's static calls, and read back the ad objects, PlayerPrefs and Host.log.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class AdsTest : EngineTest
{
	/// <summary>
	/// Two named sprites the tests compare by reference: video is the icon an item starts with, and
	/// locked is the sprite it should switch to while no rewarded ad is ready.
	/// </summary>
	static readonly Sprite video = new Sprite { name = "video" }, locked = new Sprite { name = "lock" };

	[Theory]
	[InlineData (BannerAdPostion.TOP_LEFT, AdPosition.TopLeft)]
	[InlineData (BannerAdPostion.TOP_CENTER, AdPosition.Top)]
	[InlineData (BannerAdPostion.TOP_RIGHT, AdPosition.TopRight)]
	[InlineData (BannerAdPostion.BOTTOM_LEFT, AdPosition.BottomLeft)]
	[InlineData (BannerAdPostion.BOTTOM_CENTER, AdPosition.Bottom)]
	[InlineData (BannerAdPostion.BOTTOM_RIGHT, AdPosition.BottomRight)]
	public void Each_banner_position_gives_a_shown_banner_there (BannerAdPostion position, AdPosition at)
	{
		Open (0);
		DorbeVan.ShowAddBanner (position);
		// The log entry for hiding a banner at Top sits two entries after the one for loading this
		// banner at Top, the same for every position asked for.
		Assert.Equal (Host.log.IndexOf ("AdMob banner hidden at Top") - 2, Host.log.IndexOf ("AdMob banner " + DorbeVan.bannerId + " loaded at Top"));
		var banner = AdmobScript.bannerView;
		Assert.Equal (at, banner.position);
		Assert.Equal (DorbeVan.bannerId, banner.adUnitId);
		Assert.True (banner.loaded && banner.shown);
		DorbeVan.HideAddBanner ();
		Assert.False (banner.shown);
	}

	[Fact]
	public void An_interstitial_is_shown_and_replaced_and_an_empty_id_loads_none ()
	{
		Open (0);
		var first = AdmobScript.interstitial;
		Assert.True (first.IsLoaded ());
		DorbeVan.ShowInterstitial ();
		// Showing spends the loaded interstitial, and the lines below expect a different, already
		// loaded one in its place.
		Assert.False (first.IsLoaded ());
		Assert.Contains ("HandleInterstitialOpened event received", Host.log);
		Assert.True (AdmobScript.interstitial.IsLoaded ());
		Assert.NotSame (first, AdmobScript.interstitial);

		// With an empty id a fresh request loads nothing, and showing then only logs the not-ready
		// error.
		DorbeVan.interstitiaId = "";
		AdmobScript.instance.RequestInterstitial ();
		Assert.False (AdmobScript.interstitial.IsLoaded ());
		DorbeVan.ShowInterstitial ();
		Assert.Contains ("error: Ops Interstitial Ad is not ready :( ", Host.log);
	}

	[Fact]
	public void An_interstitial_that_failed_to_load_at_start_is_asked_for_again ()
	{
		// Loading fails while offline is set, so scene 0 starts without an interstitial. The first
		// show after going online only logs the error, and the second is expected to open one
		// requested in between.
		InterstitialAd.offline = true;
		Open (0);
		Assert.False (AdmobScript.interstitial.IsLoaded ());
		InterstitialAd.offline = false;
		DorbeVan.ShowInterstitial ();
		Assert.Contains ("error: Ops Interstitial Ad is not ready :( ", Host.log);
		DorbeVan.ShowInterstitial ();
		Assert.Contains ("HandleInterstitialOpened event received", Host.log);
	}

	[Fact]
	public void AdColony_ads_land_by_zone_play_and_are_requested_again ()
	{
		Open (0);
		var ads = AdcolonyAds.instance;
		Assert.Equal (DorbeVan.AdcolonyAppId, AdColony.Ads.appId);
		Assert.Equal (new[] { DorbeVan.AdcolonyInterstitialZoneID, DorbeVan.AdcolonyRewardedZoneID }, AdColony.Ads.zoneIds);
		Assert.Equal (DorbeVan.AdcolonyInterstitialZoneID, ads._ad.ZoneId);
		Assert.Equal (DorbeVan.AdcolonyRewardedZoneID, ads._rewardedAd.ZoneId);
		Assert.True (DorbeVan.IsAdcolonyRewardedAvailabe ());

		var shown = ads._ad;
		DorbeVan.ShowAdcolonyInterstitial ();
		// Showing or expiring an AdColony ad leaves a new object in its field, which is how the
		// test sees that a replacement was requested.
		Assert.NotSame (shown, ads._ad);
		var expired = ads._rewardedAd;
		AdColony.Ads.Expire (expired);
		Assert.NotSame (expired, ads._rewardedAd);

		int rewards = 0;
		AdcolonyAds.OnRewardedCompleted += () => rewards++;
		DorbeVan.ShowAdcolonyRewardedAd ();
		Assert.Equal (1, rewards);

		var rewarded = ads._rewardedAd;
		DorbeVan.AdcolonyRewardedZoneID = "not configured";
		ads.RequestRewardedAd ();
		Assert.Same (rewarded, ads._rewardedAd);
	}

	[Fact]
	public void A_spent_or_expired_AdColony_ad_is_not_available_until_a_new_one_lands ()
	{
		Open (0);
		var ads = AdcolonyAds.instance;
		AdcolonyAds.OnRewardedCompleted += () => { };
		AdColony.Ads.fill = false;
		DorbeVan.ShowAdcolonyInterstitial ();
		Assert.False (ads.IsInterstitialAvailable ());
		DorbeVan.ShowAdcolonyRewardedAd ();
		Assert.False (DorbeVan.IsAdcolonyRewardedAvailabe ());

		AdColony.Ads.fill = true;
		// Filling once restores both ads, and expiring them with fill off again leaves neither
		// available.
		ads.forRequesting ();
		AdColony.Ads.fill = false;
		AdColony.Ads.Expire (ads._ad);
		AdColony.Ads.Expire (ads._rewardedAd);
		Assert.False (ads.IsInterstitialAvailable () || ads.IsRewardedAvailable ());
	}

	[Fact]
	public void ShowUnityAd_shows_a_video_when_one_is_ready ()
	{
		DorbeVan.ShowUnityAd ();
		Assert.Equal (1, Advertisement.shown);
		Advertisement.ready = false;
		DorbeVan.ShowUnityAd ();
		Assert.Equal (1, Advertisement.shown);
	}

	/// <summary>An item with the rewarded component T, its video icon and the lock icon, started.</summary>
	static GameObject Item<T> (string name, out GameObject icon) where T : MonoBehaviour
	{
		GameObject item = null, made = null;
		Host.Build (() =>
		{
			item = Scenes.Make (name, null, typeof (T), typeof (Renderer));
			made = Scenes.Make ("icon", item, typeof (SpriteRenderer));
			made.GetComponent<SpriteRenderer> ().sprite = video;
			// The fields are set by reflection because T is only known as a MonoBehaviour:
			// videoIcon takes the icon object and lockIcon the lock sprite.
			typeof (T).GetField ("videoIcon").SetValue (item.GetComponent<T> (), made);
			typeof (T).GetField ("lockIcon").SetValue (item.GetComponent<T> (), locked);
		});
		Host.Frame ();
		icon = made;
		return item;
	}

	[Fact]
	public void A_finished_video_unlocks_the_button_for_good ()
	{
		var item = Item<RewardedButton> ("gown", out var icon);
		var button = item.GetComponent<Button> ();
		Assert.True (button.interactable);
		Assert.Same (video, icon.GetComponent<SpriteRenderer> ().sprite);
		// Readiness is read each frame. With no video ready, the icon turns to the lock sprite and
		// a click is refused.
		Advertisement.ready = false;
		Host.Frame ();
		Assert.False (Host.Click (item));
		Assert.Same (locked, icon.GetComponent<SpriteRenderer> ().sprite);

		Advertisement.ready = true;
		Host.Frame ();
		// The default viewer finishes the video, which stores 1 under the item's name, destroys
		// the icon and removes the rewarded component, while the button stays interactable.
		Assert.True (Host.Click (item));
		Assert.Equal (1, Advertisement.shown);
		Assert.Equal (1, PlayerPrefs.GetInt ("gown"));
		Assert.False (icon);
		Assert.Null (item.GetComponent<RewardedButton> ());
		Host.Frame ();
		Assert.True (button.interactable);
	}

	[Theory]
	[InlineData (ShowResult.Skipped)]
	[InlineData (ShowResult.Failed)]
	public void A_skipped_or_failed_video_unlocks_nothing (ShowResult result)
	{
		var item = Item<RewardedButton> ("gown", out var icon);
		// A skipped or failed video leaves the stored value at 0 and keeps both the icon and the
		// rewarded component.
		Advertisement.viewer = result;
		Host.Click (item);
		Host.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("gown"));
		Assert.True (icon);
		Assert.NotNull (item.GetComponent<RewardedButton> ());
	}

	[Fact]
	public void An_AdColony_reward_unlocks_the_3D_item_for_good ()
	{
		Open (0);
		var item = Item<RewardedButton_GARBERO> ("tiara", out var icon);
		Assert.Same (video, icon.GetComponent<SpriteRenderer> ().sprite);
		var ads = AdcolonyAds.instance;
		var ad = ads._rewardedAd;
		// Clearing the rewarded ad for one frame makes the item show the lock sprite. Restoring it
		// before the clicks keeps the ad available.
		ads._rewardedAd = null;
		Host.Frame ();
		Assert.Same (locked, icon.GetComponent<SpriteRenderer> ().sprite);
		ads._rewardedAd = ad;
		Host.Frame ();

		AdColony.Ads.skipped = true;
		Assert.True (Host.Click (item));
		Assert.Equal (0, PlayerPrefs.GetInt ("tiara"));
		Assert.True (icon);
		AdColony.Ads.skipped = false;
		Host.Frame ();

		var look = item.GetComponent<Renderer> ().material;
		// The colour starts black, outside the five colours the reward picks from, so the next
		// assertion shows that a colour was applied.
		look.color = new Color (0, 0, 0, 1);
		Assert.True (Host.Click (item));
		Assert.Contains (look.color, new[] { Color.red, Color.blue, Color.green, Color.white, Color.yellow });
		Assert.Equal (1, PlayerPrefs.GetInt ("tiara"));
		Assert.False (icon);
		Assert.Null (item.GetComponent<RewardedButton_GARBERO> ());
		Assert.True (item.GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void Items_unlocked_before_start_unlocked ()
	{
		Open (0);
		PlayerPrefs.SetInt ("gown", 1);
		PlayerPrefs.SetInt ("tiara", 1);
		var gown = Item<RewardedButton> ("gown", out var gownIcon);
		var tiara = Item<RewardedButton_GARBERO> ("tiara", out var tiaraIcon);
		Assert.False (gownIcon || tiaraIcon);
		Assert.Null (gown.GetComponent<RewardedButton> ());
		Assert.Null (tiara.GetComponent<RewardedButton_GARBERO> ());
		Assert.True (gown.GetComponent<Button> ().interactable);
		Assert.True (tiara.GetComponent<BoxCollider> ().enabled);
	}

	static void Back (string to) => Scenes.Make ("back", null, typeof (BackButton)).GetComponent<BackButton> ().goToScene = to;

	[Fact]
	public void Escape_loads_goToScene_once_however_long_it_is_held ()
	{
		// Scene 2 holds a back button leading to shop, and scene 7 holds none. The built scene's
		// button leads to menu, and no scene has been loaded yet, so Host.scene reads -1.
		Host.AddScene (2, "menu", () => Back ("shop"));
		Host.AddScene (7, "shop", () => { });
		Host.Build (() => Back ("menu"));
		Host.Frame ();
		Assert.Equal (-1, Host.scene);
		Host.keys.Add (KeyCode.Escape);
		// Holding Escape for 0.1 s loads menu and stops at scene 2, so no button fires again while
		// the key stays down. After a frame with the key released, a new press reaches scene 7.
		Host.Run (0.1f);
		Assert.Equal (2, Host.scene);
		Host.keys.Clear ();
		Host.Frame ();
		Host.keys.Add (KeyCode.Escape);
		Host.Run (0.1f);
		Assert.Equal (7, Host.scene);
	}
}
