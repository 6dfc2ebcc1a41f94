/*
 * Runs the cutting scene for each dress shape. The dotting machine marks every dot, then the
 * cutting machine clears the dots and cuts the four pieces out one by one, and the game moves
 * through the loading scene to scene 5.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CuttingTest : EngineTest
{
	[Theory]
	[InlineData (1, 121, 89)]
	[InlineData (2, 138, 112)]
	[InlineData (3, 117, 92)]
	public void Marks_every_dot_then_cuts_the_pieces_out_at_the_shape_counts (int shape, int total, int third)
	{
		Open (4, shape, 1);
		var cut = cutting_script.instance;
		Assert.Equal ("dress" + shape, cut.GetType ().GetField ("dress" + shape).GetValue (cut).ToString ());
		Assert.True (Find ("dress" + shape).activeSelf);
		foreach (var part in new[] { "1_part", "2_part", "3_part", "4_part" })
		{
			// The part name's first character is its number, so for shape 2 the part 3_part should
			// show d2_pie3[1], where [1] is colour 1.
			Assert.Equal ("d" + shape + "_pie" + part[0] + "[1]", Drawn (part).sprite.name);
		}
		Assert.Equal ("d" + shape + "_middel[1]", Drawn ("middel").sprite.name);
		Assert.Equal (shape == 2 ? "d2_back[1]" : null, Drawn ("table_cloth").sprite?.name);
		var dots = Enumerable.Range (0, total).Select (i => Drawn ("dot (" + i + ")")).ToList ();
		Assert.Null (Find ("dot (" + total + ")"));

		Press ("on1");
		Wait (() => Program.Shown (Find ("on2")));
		Assert.All (dots, d => Assert.True (d.enabled));
		Assert.False (cut.machine1.activeSelf);
		Assert.True (cut.machine2.activeSelf);
		Assert.Equal (new Vector3 (-4, 3.28f, 0), At ("dots_machine"));

		var cutAt = new Dictionary<string, int> ();
		// Each frame records the dotted count when a part first carries an iTween, and TryAdd
		// keeps that first value. For shape 1 the cuts come at 32, 69, 89 and 121 dots.
		Host.OnFrame (() =>
		{
			foreach (var part in new[] { "1_part", "2_part", "3_part", "4_part" }.Where (p => Find (p).GetComponent<iTween> ()))
			{
				cutAt.TryAdd (part, GameManager.Instance.dotted_count);
			}
		});
		Host.Click (Find ("on2"));
		Press ("next");
		Assert.Equal (new[] { 32, 69, third, total }, cutAt.OrderBy (p => p.Key).Select (p => p.Value));
		Assert.All (dots, d => Assert.False (d.enabled));
		Assert.Equal (new Vector3 (316, -99, 0), At ("next"));
		Wait (() => Host.scene == 1);
		Wait (() => Host.scene == 5);
	}
}
