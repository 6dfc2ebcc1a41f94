/*
 * Plays the dress-up scene on a rebuilt dress and checks that each picked accessory lands on its
 * holder, and that next appears only once a necklace, a bag and a crown are all picked.
 */
using UnityEngine;
using Xunit;

public class DressUpTest : EngineTest
{
	[Fact]
	public void Rebuilds_the_dress_dresses_it_up_and_goes_back_to_the_first_scene ()
	{
		// The pattern chosen in stitching is read from texture_count, so setting 3 here should put
		// d2_texture[3] on t1.
		GameManager.Instance.texture_count = 3;
		Open (6, 2, 1);
		var up = Find ("dress_up").GetComponent<dress_up_script> ();
		Assert.Same (up.d2_middel[1], Drawn ("dress2").sprite);
		Assert.Same (up.d2_texture[3], Drawn ("t1").sprite);

		Press ("necklus_button");
		Assert.Equal (new Vector3 (0, -30, 0), At ("buttons"));
		Press ("necklace 1");
		Press ("bag_button");
		Assert.True (Find ("bag_panal").activeSelf);
		Assert.Null (Find ("necklus_panal"));
		Assert.Null (Find ("crown_panal"));
		Press ("bag 2");
		Press ("crown_button");
		Press ("crown 3");
		Assert.Same (up.neclus[1], Drawn ("h_n1").sprite);
		Assert.Same (up.bags[2], Drawn ("h_bag").sprite);
		Assert.Same (up.crown[3], Drawn ("h_crown").sprite);
		Assert.True (Drawn ("h_n1").enabled && Drawn ("h_bag").enabled && Drawn ("h_crown").enabled);

		Press ("next");
		Assert.Equal (new Vector3 (-363, 235, 0), At ("next"));
		Wait (() => Host.scene == 1);
		// SceneNumber 100 sends the loading scene on to scene 0.
		Assert.Equal (100, LoadingScene.SceneNumber);
		Wait (() => Host.scene == 0);
	}

	[Fact]
	public void Next_stays_out_of_view_until_all_three_accessories_are_picked ()
	{
		Open (6);
		Press ("necklus_button");
		Press ("necklace 0");
		Press ("crown_button");
		Press ("crown 0");
		Host.Run (5);
		Assert.Equal (-1000, At ("next").y);
	}
}
