// Stand-in for the Unity engine (namespace UnityEngine): a plain model of game objects, components,
// frames and coroutines with only the members that src/ calls. It renders nothing; Host.cs runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>A destroyed object tests false, as a missing one does.</summary>
		public static implicit operator bool (Object o) => o is not null && !o.destroyed;

		public static void Destroy (Object o) => Host.doomed.Add (o);
		public static void DestroyImmediate (Object o) => Host.Kill (o);
		public static void DontDestroyOnLoad (Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		public override string ToString () => name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>Only objects active in the hierarchy are found.</summary>
		public static GameObject Find (string name) => Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes (typeof (RequireComponent), true))
			{
				if (!components.Any (need.type.IsInstanceOfType))
				{
					AddComponent (need.type);
				}
			}
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			if (c is MonoBehaviour m)
			{
				Host.scripts.Add (m);
				if (Host.building == 0 && activeInHierarchy)
				{
					Host.Wake (m);
				}
			}
			return c;
		}

		/// <summary>Going inactive runs OnDisable below; coming active wakes behaviours that have not had Awake.</summary>
		public void SetActive (bool value)
		{
			if (value == activeSelf)
			{
				return;
			}
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was && !value)
			{
				foreach (var m in Host.Below (this).Where (m => m.awake && m.enabled))
				{
					Host.Call (m, "OnDisable");
				}
			}
			else if (!was && activeInHierarchy && Host.building == 0)
			{
				foreach (var m in Host.Below (this).Where (m => !m.awake))
				{
					Host.Wake (m);
				}
			}
		}

		public void SendMessage (string method)
		{
			foreach (var m in components.OfType<MonoBehaviour> ().ToList ())
			{
				Host.Call (m, method);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position
		{
			// World position here is the parent's position plus the local one, unlike Unity, which
			// also applies the parent's rotation and scale.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>
		/// The local position is kept, so the world position moves with the new parent. Unity's
		/// SetParent keeps the world position by default.
		/// </summary>
		public void SetParent (Transform p)
		{
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}

		/// <summary>A direct child, active or not.</summary>
		public Transform Find (string n) => children.FirstOrDefault (c => c.gameObject.name == n);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it calls neither OnEnable nor OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public Coroutine StartCoroutine (IEnumerator routine) => Host.Run (this, routine);

		/// <summary>Calls the method by name, private ones too; one that returns IEnumerator runs as a coroutine.</summary>
		public Coroutine StartCoroutine (string method) => Host.Call (this, method);

		public static void print (object message) => Debug.Log (message);
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal double wake;

		/// <summary>Runs to the next yield; a coroutine ends with its behaviour or when the object goes inactive.</summary>
		internal void Step ()
		{
			bool more = false;
			if (owner && owner.gameObject.activeInHierarchy)
			{
				try
				{
					more = routine.MoveNext ();
				}
				catch (Exception e)
				{
					Debug.LogError (e);
				}
			}
			if (!more)
			{
				Host.routines.Remove (this);
				return;
			}
			wake = Host.time + (routine.Current is WaitForSeconds w ? w.seconds : Host.step / 2);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material { get; } = new Material ();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>Plays no clip: keeps the state and a clip time that runs while it is enabled.</summary>
	public class Animator : Behaviour
	{
		public string state;
		public float time;

		public void Rebind () => time = 0;

		public void Play (string stateName)
		{
			state = stateName;
			time = 0;
		}
	}

	public class AudioClip : Object { }

	/// <summary>A blank image with a name.</summary>
	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
		public void PlayOneShot (AudioClip clip) => isPlaying = true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class Camera : Behaviour
	{
		public float aspect;

		/// <summary>The camera of the first active object tagged "MainCamera".</summary>
		public static Camera main => Host.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1, 1);
		public static Color red => new Color (1, 0, 0, 1);
		public static Color green => new Color (0, 1, 0, 1);
		public static Color blue => new Color (0, 0, 1, 1);
		public static Color yellow => new Color (1, 1, 0, 1);
		public override string ToString () => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// There is no == operator here, unlike Unity's Vector3, whose == allows a tiny float
		/// difference. Tests compare with Assert.Equal, which needs exact floats.
		/// </summary>
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float k) => new Vector3 (a.x * k, a.y * k, a.z * k);
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>True while the host holds the key.</summary>
		public static bool GetKey (KeyCode key) => Host.keys.Contains (key);

		/// <summary>True in the first frame the host holds the key.</summary>
		public static bool GetKeyDown (KeyCode key) => Host.keys.Contains (key) && !Host.held.Contains (key);
	}

	/// <summary>In memory only.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.TryGetValue (key, out int v) ? v : 0;
		public static void SetInt (string key, int value) => ints[key] = value;
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random ();

		/// <summary>max excluded.</summary>
		public static int Range (int min, int max) => rng.Next (min, max);
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>Host: the platform the game runs on.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;

		/// <summary>Ends the host's run.</summary>
		public static void Quit ()
		{
			Host.quit = true;
			Debug.Log ("Application quits");
		}

		public static void OpenURL (string url)
		{
			Host.urls.Add (url);
			Debug.Log ("Opens " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Host.Print ("", message);
		public static void LogWarning (object message) => Host.Print ("warning: ", message);
		public static void LogError (object message) => Host.Print ("error: ", message);
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent (Type type) => this.type = type;
	}
}
