/*
 * Plays the stitching scene: choosing a thread colours the reel, the thread and every dot, the
 * machine stitches a shape-dependent number of dots, and a pattern is chosen and pressed on before
 * next loads scene 6.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StitchingTest : EngineTest
{
	/// <summary>
	/// Each case gives the shape, the number of dots it has and how many of them the machine
	/// stitches, such as 121 of 125 for shape 1.
	/// </summary>
	[Theory]
	[InlineData (1, 125, 121)]
	[InlineData (2, 142, 137)]
	[InlineData (3, 121, 117)]
	public void Threads_stitches_and_patterns_the_dress (int shape, int dots, int stitches)
	{
		Open (5, shape, 1);
		var sew = Find ("stitching").GetComponent<dress_stiching_scipt> ();
		Assert.True (Find ("dress" + shape).activeSelf);
		Assert.Equal ("d" + shape + "_middel[1]", Drawn ("middel").sprite.name);
		Assert.Equal (AdPosition.TopLeft, AdmobScript.bannerView.position);

		Press ("real_button");
		Assert.True (Find ("real_panal").activeSelf);
		Press ("thread 2");
		Assert.Same (sew.reals[2], Drawn ("real_machine").sprite);
		Assert.Equal (sew.selected_color[2], Drawn ("tread").color);
		Assert.Equal (sew.selected_color[2], Drawn ("thread1").color);
		Assert.All (Enumerable.Range (0, dots), i => Assert.Equal (sew.selected_color[2], Drawn ("dot (" + i + ")").color));

		Press ("m_on");
		Wait (() => Program.Shown (Find ("texture_button")));
		Assert.Equal (stitches, GameManager.Instance.color_dotted_count);
		Assert.Equal (stitches, Enumerable.Range (0, dots).Count (i => Drawn ("dot (" + i + ")").enabled));
		Assert.False (Find ("m_off").GetComponent<Button> ().enabled);

		Press ("texture_button");
		Press ("pattern 3");
		Assert.Equal ("d" + shape + "_texture[3]", Drawn ("t1").sprite.name);
		// The chosen pattern number is stored in texture_count, which the dress-up test sets by
		// hand.
		Assert.Equal (3, GameManager.Instance.texture_count);
		Press ("t_on");
		Assert.Equal (new Vector3 (-3.78f, 2.39f, 0), At ("t_machine"));
		Press ("next");
		Assert.True (Drawn ("t1").color.a >= 1);
		Assert.Equal (new Vector3 (-9, 2.39f, 0), At ("t_machine"));
		Assert.Equal (new Vector3 (316, -99, 0), At ("next"));
		Wait (() => Host.scene == 6);
	}

	[Fact]
	public void The_machine_waits_for_a_thread_pauses_on_m_off_and_stops_for_good_after_the_last_stitch ()
	{
		Open (5);
		Press ("real_button");
		// Without a thread, m_on refuses the click and no dot is stitched.
		Assert.False (Host.Click (Find ("m_on")));
		Host.Run (1);
		Assert.Equal (0, GameManager.Instance.color_dotted_count);

		Press ("thread 0");
		Press ("m_on");
		Host.Run (0.5f);
		Press ("m_off");
		// Pausing shortly after the start stops the count somewhere from 1 to 120. The next dot,
		// at index paused, stays hidden until the machine runs again.
		int paused = GameManager.Instance.color_dotted_count;
		Host.Run (1);
		Assert.InRange (paused, 1, 120);
		Assert.Equal (paused, GameManager.Instance.color_dotted_count);
		Assert.False (Drawn ("dot (" + paused + ")").enabled);

		Press ("m_on");
		Host.Frame ();
		Assert.True (Drawn ("dot (" + paused + ")").enabled);
		// Shape 1 ends at 121 stitches. After that, m_off stays active but refuses clicks, and the
		// count stays put.
		Wait (() => GameManager.Instance.color_dotted_count == 121);
		Assert.True (Find ("m_off").activeSelf);
		Assert.False (Host.Click (Find ("m_off")));
		Host.Run (1);
		Assert.Equal (121, GameManager.Instance.color_dotted_count);
	}
}
