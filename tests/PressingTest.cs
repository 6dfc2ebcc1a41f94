/*
 * Plays the pressing stage from the play button in scene 0: the cloth in the chosen colour, a
 * banner at bottom left, the shower machine wetting the cloth, the press machine drying it, and
 * next leading through the loading scene to scene 4.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class PressingTest : EngineTest
{
	[Fact]
	public void Washes_and_presses_the_cloth_then_loads_scene_4 ()
	{
		Open (0, 1, 2);
		Assert.True (Program.Play ("play"));
		Host.Frame ();
		Assert.Same (color_selection_script.instance.cloth_color[2], Drawn ("table_cloth").sprite);
		Assert.Equal (AdPosition.BottomLeft, AdmobScript.bannerView.position);
		Assert.True (AdmobScript.bannerView.shown);
		// The text's x is expected first at 0.05 and then at 10 as it moves across.
		Wait (() => At ("text").x == 0.05f);
		Wait (() => At ("text").x == 10f);

		Wait (() => Program.Shown (Find ("spray_on")));
		Assert.Equal (new Vector3 (3.638f, 4.28f, 0), At ("shawer_machine"));
		Assert.True (Drawn ("indicator").enabled);
		Host.Click (Find ("spray_on"));
		Wait (() => Drawn ("water").color.a >= 1);
		Assert.All (new[] { "water (1)", "water (2)", "water (3)" }, n => Assert.True (Drawn (n).color.a >= 1));

		Wait (() => Program.Shown (Find ("press_on")));
		Assert.Equal (new Vector3 (10.46f, 4.28f, 0), At ("shawer_machine"));
		Assert.Equal (new Vector3 (0, 4.96f, 0), At ("press_machine"));
		Assert.True (Drawn ("indicator1").enabled);
		Host.Click (Find ("press_on"));
		Wait (() => Drawn ("water").color.a <= 0);
		Assert.True (Drawn ("silwatein").color.a < 0.01f);

		Press ("next");
		Assert.Equal (new Vector3 (316, -99, 0), At ("next"));
		Assert.Equal (new Vector3 (10.46f, 4.28f, 0), At ("press_machine"));
		Host.Frame ();
		// One frame after next moves out, the loading scene, scene 1, is already open.
		Assert.Equal (1, Host.scene);
		Wait (() => Host.scene == 4);
	}
}
