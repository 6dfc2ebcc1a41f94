using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the host's part. It loads the first scene and plays the player's clicks, each
/// once its button has come into view and stopped, through every registered scene, until the
/// application quits.
/// </summary>
public static class Program
{
	static readonly string usage = "usage: dotnet run --project example -- SHAPE COLOUR THREAD PATTERN NECKLACE BAG CROWN"
		+ " (SHAPE 1 to 3, the others 0 to " + (Scenes.choices - 1) + ")";

	public static int Main (string[] args)
	{
		var c = args.Select (a => int.TryParse (a, out int n) ? n : -1).ToArray ();
		if (c.Length != 7 || c[0] < 1 || c[0] > 3 || c.Skip (1).Any (n => n < 0 || n >= Scenes.choices))
		{
			Console.Error.WriteLine (usage);
			return 2;
		}
		Scenes.shape = c[0];
		Scenes.colour = c[1];
		Scenes.Register ();
		SceneManager.LoadScene (0);
		string[] clicks =
		{
			"play",
			"spray_on", "press_on", "next",
			"on1", "on2", "next",
			"real_button", "thread " + c[2], "m_on", "texture_button", "pattern " + c[3], "t_on", "next",
			"necklus_button", "necklace " + c[4], "bag_button", "bag " + c[5], "crown_button", "crown " + c[6], "next",
			"Escape", "yes",
		};
		foreach (var name in clicks)
		{
			if (!Play (name))
			{
				Console.WriteLine ("Stopped: no " + name + " came within 120 s in scene " + Host.scene);
				return 1;
			}
		}
		Host.RunUntil (() => Host.quit, 5);
		return Host.quit ? 0 : 1;
	}

	/// <summary>A button is in view once it is clickable, above y = -500 and no longer moving.</summary>
	public static bool Shown (GameObject o) => Host.Clickable (o) && o.transform.position.y > -500
		&& !o.GetComponent<iTween> () && !(o.transform.parent && o.transform.parent.GetComponent<iTween> ());

	/// <summary>Clicks the named button once it is shown; "next" and "play" end their scene, and
	/// "Escape" is held for a frame once the first scene is back.</summary>
	public static bool Play (string name)
	{
		if (name == "Escape")
		{
			if (!Host.RunUntil (() => Host.scene == 0 && Shown (GameObject.Find ("play"))))
			{
				return false;
			}
			Host.keys.Add (KeyCode.Escape);
			Host.Frame ();
			Host.keys.Remove (KeyCode.Escape);
			return true;
		}
		if (!Host.RunUntil (() => Shown (GameObject.Find (name))))
		{
			return false;
		}
		if (name == "next")
		{
			Console.WriteLine ("Scene " + Host.scene + " ends. The player sees: " + Scenes.Sees ());
		}
		return Host.Click (GameObject.Find (name));
	}
}
