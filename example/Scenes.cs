using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the Unity editor's part: builds each scene's objects in code, with the names, tags,
/// components and inspector values that the scripts look up, and the host's animation.
/// Art is a named blank Sprite; off view is y = -1000.
/// </summary>
public static class Scenes
{
	/// <summary>How many colours, threads, patterns and items of each kind the inspector arrays hold.</summary>
	public const int choices = 4;
	/// <summary>The player's shape and colour, put into GameManager by the first scene's play.</summary>
	public static int shape = 1, colour;
	static readonly List<GameObject> made = new List<GameObject> ();

	public static void Register ()
	{
		Host.AddScene (0, "first", First);
		Host.AddScene (1, "LoadingScene", () => Add<LoadingScene> ("loading"));
		Host.AddScene (3, "pressing", Pressing);
		Host.AddScene (4, "cutting", Cutting);
		Host.AddScene (5, "stitching", Stitching);
		Host.AddScene (6, "dress-up", DressUp);
	}

	public static GameObject Make (string name, GameObject parent = null, params Type[] parts)
	{
		var o = new GameObject (name);
		o.transform.SetParent (parent?.transform);
		foreach (var part in parts)
		{
			o.AddComponent (part);
		}
		made.Add (o);
		return o;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component => Make (name, parent, typeof (T)).GetComponent<T> ();

	static GameObject Button (string name, GameObject parent, UnityAction click, bool active = true)
	{
		var o = Make (name, parent, typeof (Button));
		o.GetComponent<Button> ().onClick.AddListener (click);
		o.SetActive (active);
		return o;
	}

	/// <summary>A panel of buttons "item 0" upward, each picking its index.</summary>
	static void Panel (GameObject canvas, string name, string item, Action<int> pick)
	{
		var panel = Make (name, canvas);
		for (int i = 0; i < choices; i++)
		{
			int k = i;
			Button (item + " " + k, panel, () => pick (k));
		}
		panel.SetActive (false);
	}

	static void At (GameObject o, float x, float y) => o.transform.localPosition = new Vector3 (x, y, 0);

	/// <summary>Every Sprite[] of the script holds blanks named after the field and index.</summary>
	static void Art (MonoBehaviour script)
	{
		foreach (var field in script.GetType ().GetFields ().Where (f => f.FieldType == typeof (Sprite[])))
		{
			field.SetValue (script, Enumerable.Range (0, choices).Select (i => new Sprite { name = field.Name + "[" + i + "]" }).ToArray ());
		}
	}

	/// <summary>The script's dress1 to dress3, inactive, each with its parts ('#' is the shape) and its dots.</summary>
	static Dictionary<GameObject, List<GameObject>> Dresses (MonoBehaviour script, string name, int[] dots, Type dot, params string[] parts)
	{
		var dresses = new Dictionary<GameObject, List<GameObject>> ();
		for (int s = 1; s <= 3; s++)
		{
			var dress = Make (name + s);
			foreach (var part in parts)
			{
				Add<SpriteRenderer> (part.Replace ("#", s.ToString ()), dress);
			}
			dresses[dress] = Enumerable.Range (0, dots?[s - 1] ?? 0).Select (i => Make ("dot (" + i + ")", dress, dot, typeof (SpriteRenderer), typeof (BoxCollider))).ToList ();
			dresses[dress].ForEach (d => d.GetComponent<SpriteRenderer> ().enabled = false);
			dress.SetActive (false);
			script.GetType ().GetField ("dress" + s).SetValue (script, dress);
		}
		return dresses;
	}

	/// <summary>
	/// The host's animation: while the tool's Animator runs, its clip carries the tool over the next
	/// dot of the shown dress, one a frame, once per Play or Rebind, while on() holds.
	/// </summary>
	static void Pass (GameObject tool, Dictionary<GameObject, List<GameObject>> dresses, Func<bool> on)
	{
		var clip = tool.GetComponent<Animator> ();
		int passed = 0;
		float last = 0;
		Host.OnFrame (() =>
		{
			var dots = dresses.FirstOrDefault (d => d.Key.activeSelf).Value;
			passed = clip.time < last ? 0 : passed;
			last = clip.time;
			for (int due = (int)Math.Round (clip.time / Host.step); dots != null && on () && passed < Math.Min (due, dots.Count); passed++)
			{
				Host.Touch (tool, dots[passed]);
			}
		});
	}

	/// <summary>What every later scene holds: camera, caption, sounds, particles, indicators, and the Canvas with next.</summary>
	static GameObject Stage (UnityAction next)
	{
		Add<Camera> ("Main Camera").gameObject.tag = "MainCamera";
		At (Make ("text"), -10, -2.13f);
		foreach (var name in new[] { "text_sound", "machine_s", "Scene Comp", "Clik_1" })
		{
			Add<AudioSource> (name);
		}
		foreach (var name in new[] { "Hit_03", "Spiral", "Gud" })
		{
			Add<ParticleSystem> (name);
		}
		Add<SpriteRenderer> ("indicator").enabled = false;
		Add<SpriteRenderer> ("indicator1").enabled = false;
		var canvas = Make ("Canvas");
		At (Button ("next", canvas, next), 0, -1000);
		return canvas;
	}

	/// <summary>The first scene: the persistent ad objects and the exit popup.</summary>
	static void First ()
	{
		var ids = Add<DorbeVan> ("DorbeVan");
		foreach (var field in typeof (DorbeVan).GetFields ().Where (f => !f.IsStatic && f.FieldType == typeof (string)))
		{
			field.SetValue (ids, "id-" + field.Name);
		}
		Add<AdmobScript> ("AdmobScript");
		Add<AdcolonyAds> ("AdcolonyAds");
		var exit = Add<ExitPopUp> ("ExitPopUp");
		exit.buttonAudioSource = exit.gameObject.AddComponent<AudioSource> ();
		exit.buttonClickSound = new AudioClip { name = "click" };
		exit.arrayOfColors = new[] { Color.red, Color.green, Color.blue, Color.yellow, new Color (1, 0.5f, 0, 1), new Color (0.5f, 0, 1, 1), new Color (0, 1, 1, 1) };
		exit.RateUs_Android = "market://details?id=example.dress";
		exit.MoreFun_Android = "market://search?q=pub:example";
		exit.RateUs_iOS = "itms-apps://example/dress";
		exit.MoreFun_iOS = "itms-apps://example";
		exit.ExitPopBg = Make ("popup", null, typeof (Image));
		Button ("yes", exit.ExitPopBg, exit.YesButton);
		Button ("no", exit.ExitPopBg, exit.NoButton);
		exit.playOfMainPage = Button ("play", null, Play);
		exit.rateOfMainPage = Button ("rate", null, exit.rateButton);
		exit.moreFunOfMainPage = Button ("more fun", null, exit.moreFunButton);
	}

	/// <summary>The example's play: the scene where the player chooses shape and colour is not in the source.</summary>
	static void Play ()
	{
		GameManager.Instance.selected_dress_shape = shape;
		GameManager.Instance.selected_dress_color = colour;
		SceneManager.LoadScene (3);
	}

	static void Pressing ()
	{
		Art (Add<color_selection_script> ("color_selection"));
		var press = Add<pressing_script> ("pressing");
		var canvas = Stage (press.gotonext);
		Button ("spray_on", canvas, press.spray_on, false);
		Button ("press_on", canvas, press.presses_on, false);
		Add<SpriteRenderer> ("table_cloth").enabled = false;
		At (Add<Animator> ("shawer_machine").gameObject, 10.46f, 4.28f);
		At (Add<Animator> ("press_machine").gameObject, 10.46f, 4.96f);
		Add<AudioSource> ("shower water");
		Add<ParticleSystem> ("shower_particl");
		Add<ParticleSystem> ("steem_partical");
		foreach (var name in new[] { "water", "water (1)", "water (2)", "water (3)" })
		{
			Add<SpriteRenderer> (name).color = new Color (1, 1, 1, 0);
		}
		Add<SpriteRenderer> ("silwatein");
	}

	static void Cutting ()
	{
		var cut = Add<cutting_script> ("Steching_scene");
		Art (cut);
		var dresses = Dresses (cut, "dress", new[] { 121, 138, 117 }, typeof (dots_appear_script), "1_part", "2_part", "3_part", "4_part", "middel");
		Add<SpriteRenderer> ("table_cloth");
		var machine = Make ("dots_machine", null, typeof (BoxCollider), typeof (Animator));
		machine.tag = "dots_machine";
		At (machine, -9.99f, 3.28f);
		Make ("machine1", machine);
		cut.machine1 = Make ("marker_head", machine);
		cut.machine2 = Make ("laser_head", machine);
		Add<SpriteRenderer> ("laser", cut.machine2).enabled = false;
		cut.machine2.SetActive (false);
		Add<AudioSource> ("tic tic machine");
		Add<AudioSource> ("laser machine");
		var canvas = Stage (cut.gotonext);
		Button ("on1", canvas, cut.dot_machine_on, false);
		Button ("on2", canvas, cut.cutting_machine_on, false);
		Pass (machine, dresses, () => true);
	}

	static void Stitching ()
	{
		var sew = Add<dress_stiching_scipt> ("stitching");
		Art (sew);
		sew.selected_color = new[] { Color.red, Color.green, Color.blue, Color.yellow };
		var dresses = Dresses (sew, "dress", new[] { 125, 142, 121 }, typeof (color_dot_script), "middel", "t1");
		foreach (var dress in dresses.Keys)
		{
			dress.transform.Find ("middel").gameObject.AddComponent<BoxCollider> ().enabled = false;
			dress.transform.Find ("t1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
		var needle = Make ("needle1", null, typeof (BoxCollider), typeof (Animator));
		needle.tag = "needal";
		needle.GetComponent<BoxCollider> ().enabled = false;
		needle.GetComponent<Animator> ().enabled = false;
		foreach (var name in new[] { "real_machine", "tread", "thread1" })
		{
			Make (name, null, typeof (SpriteRenderer), typeof (Animator)).GetComponent<Animator> ().enabled = false;
		}
		At (Add<Animator> ("t_machine").gameObject, -9, 2.39f);
		Make ("siching_machine");
		Add<AudioSource> ("sewing machine");
		var canvas = Stage (sew.gotonext);
		Button ("real_button", canvas, sew.real_button_working, false);
		Panel (canvas, "real_panal", "thread", sew.selected_real);
		Button ("m_on", canvas, sew.machine_on).GetComponent<Button> ().enabled = false;
		Button ("m_off", canvas, sew.machine_off, false);
		Button ("texture_button", canvas, sew.texture_button_working, false);
		Panel (canvas, "texture_panal", "pattern", sew.selected_texture);
		Button ("t_on", canvas, sew.texture_machine_working, false);
		Pass (needle, dresses, () => GameObject.Find ("middel").GetComponent<BoxCollider> ().enabled);
	}

	static void DressUp ()
	{
		var up = Add<dress_up_script> ("dress_up");
		Art (up);
		Dresses (up, "outfit", null, null, "dress#", "t1");
		foreach (var name in new[] { "h_n1", "h_bag", "h_crown" })
		{
			Add<SpriteRenderer> (name).enabled = false;
		}
		Add<ParticleSystem> ("part_thrd");
		var canvas = Stage (up.gotonext);
		var buttons = Make ("buttons", canvas);
		At (buttons, 0, -1000);
		Button ("necklus_button", buttons, up.necklus_panal_open).AddComponent<Animator> ();
		Button ("bag_button", buttons, up.bag_panal_open).AddComponent<Animator> ();
		Button ("crown_button", buttons, up.crown_panal_open).AddComponent<Animator> ();
		Panel (canvas, "necklus_panal", "necklace", up.necklus_working);
		Panel (canvas, "bag_panal", "bag", up.bag_working);
		Panel (canvas, "crown_panal", "crown", up.crown_working);
	}

	/// <summary>One line of what the player sees: the drawn sprites and where they are, the dots shown, where next is.</summary>
	public static string Sees ()
	{
		var drawn = made.Where (o => o && o.activeInHierarchy && o.GetComponent<SpriteRenderer> ())
			.Where (o => o.GetComponent<SpriteRenderer> ().enabled && o.GetComponent<SpriteRenderer> ().color.a > 0).ToList ();
		var sprites = drawn.Where (o => o.GetComponent<SpriteRenderer> ().sprite)
			.Select (o => o.name + "=" + o.GetComponent<SpriteRenderer> ().sprite + " at " + o.transform.localPosition);
		var next = GameObject.Find ("next");
		return string.Join (", ", sprites) + "; " + drawn.Count (o => o.name.StartsWith ("dot (")) + " dots shown"
			+ (next ? "; next at " + next.transform.localPosition : "");
	}
}
