/*
 * Checks scene 0: the ad objects persist over a reload while their copies destroy themselves, the
 * iOS ids are picked by platform, and Escape opens an exit popup whose buttons close it, open two
 * links and quit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FirstSceneTest : EngineTest
{
	[Fact]
	public void The_first_ad_objects_survive_a_reload_and_their_copies_destroy_themselves ()
	{
		Open (0);
		var ids = DorbeVan.instance;
		var admob = AdmobScript.instance;
		Assert.Equal ("id-AndroidBannerId", DorbeVan.bannerId);
		// Changing the id before the reload shows afterwards whether the ids were set up again.
		DorbeVan.bannerId = "kept";

		SceneManager.LoadScene (0);
		Host.Run (0.1f);
		Assert.True (ids && admob);
		Assert.Same (ids, DorbeVan.instance);
		Assert.Same (admob, AdmobScript.instance);
		Assert.Same (ids.gameObject, Find ("DorbeVan"));
		Assert.Same (admob.gameObject, Find ("AdmobScript"));
		Assert.Equal ("kept", DorbeVan.bannerId);

		int rewards = 0;
		// The rewarded ad still pays out through the surviving objects after the reload.
		AdcolonyAds.OnRewardedCompleted += () => rewards++;
		DorbeVan.ShowAdcolonyRewardedAd ();
		Assert.Equal (1, rewards);
	}

	[Fact]
	public void On_iOS_the_iOS_ad_ids_are_used ()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Open (0);
		Assert.Equal (new[] { "id-IosBannerId", "id-IosInterstitialId", "id-IosUnityAdId", "id-iOSAdcolonyAppID", "id-iOSInterstitialZoneID", "id-iOSRewardedZoneID" },
			new[] { DorbeVan.bannerId, DorbeVan.interstitiaId, DorbeVan.unityId, DorbeVan.AdcolonyAppId, DorbeVan.AdcolonyInterstitialZoneID, DorbeVan.AdcolonyRewardedZoneID });
	}

	[Fact]
	public void Escape_opens_the_exit_popup_whose_buttons_close_rate_and_quit ()
	{
		Open (0);
		var exit = Find ("ExitPopUp").GetComponent<ExitPopUp> ();
		var popup = exit.ExitPopBg;
		var sound = exit.buttonAudioSource;
		Assert.False (popup.activeSelf);
		Host.keys.Add (KeyCode.Escape);
		Host.Frame ();
		Assert.True (popup.activeSelf);
		// Opening tints the popup with one of its colours and hides the menu buttons. Closing
		// resets the tint to white and brings the buttons back.
		Assert.Contains (popup.GetComponent<Image> ().color, exit.arrayOfColors);
		Assert.Null (Find ("play") ?? Find ("rate") ?? Find ("more fun"));
		Host.keys.Clear ();

		Assert.True (Host.Click (Find ("no")));
		Assert.False (popup.activeSelf);
		Assert.Equal (Color.white, popup.GetComponent<Image> ().color);
		Assert.True (Find ("play") && Find ("rate") && Find ("more fun"));
		Assert.True (sound.isPlaying);

		foreach (var button in new[] { "rate", "more fun" })
		{
			sound.Stop ();
			Host.Click (Find (button));
			Assert.True (sound.isPlaying);
		}
		// The rate and more fun buttons open the Android links in that order, each with the button
		// sound.
		Assert.Equal (new[] { exit.RateUs_Android, exit.MoreFun_Android }, Host.urls);

		Host.keys.Add (KeyCode.Escape);
		Host.Frame ();
		sound.Stop ();
		Host.Click (Find ("yes"));
		Assert.True (sound.isPlaying);
		Assert.True (Host.quit);
	}
}
