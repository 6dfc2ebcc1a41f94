using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine and a new game.</summary>
public abstract class EngineTest
{
	protected EngineTest ()
	{
		Host.Reset ();
		GameManager.Instance = new GameManager ();
		DorbeVan.defalultInit = false;
		AdmobScript.bannerView = null;
		typeof (AdcolonyAds).GetField ("OnRewardedCompleted", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
	}

	/// <summary>The example's scenes, with the player's shape and colour, scene loaded.</summary>
	protected static void Open (int scene, int shape = 1, int colour = 2)
	{
		Scenes.shape = GameManager.Instance.selected_dress_shape = shape;
		Scenes.colour = GameManager.Instance.selected_dress_color = colour;
		Scenes.Register ();
		SceneManager.LoadScene (scene);
		Host.Frame ();
	}

	protected static void Wait (Func<bool> done) => Assert.True (Host.RunUntil (done), "timed out");

	protected static GameObject Find (string name) => GameObject.Find (name);

	protected static Vector3 At (string name) => Find (name).transform.localPosition;

	protected static SpriteRenderer Drawn (string name) => Find (name).GetComponent<SpriteRenderer> ();

	/// <summary>Waits until the button is in view and still, then clicks it.</summary>
	protected static void Press (string name)
	{
		Wait (() => Program.Shown (Find (name)));
		Assert.True (Host.Click (Find (name)));
	}
}
