// Stand-in for Unity's UI, events and scene manager (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement): only the members that src/ calls. Host.cs delivers the clicks.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
		public readonly UnityEvent onClick = new UnityEvent ();
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction> ();
		public void AddListener (UnityAction call) => calls.Add (call);
		public void RemoveListener (UnityAction call) => calls.Remove (call);
		public void Invoke () => calls.ToList ().ForEach (call => call ());
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>A load takes place at the start of the next frame.</summary>
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) => Host.Load (sceneName);
		public static void LoadScene (int sceneBuildIndex) => Host.Load (sceneBuildIndex);
		public static void LoadSceneAsync (string sceneName) => Host.Load (sceneName);
	}
}
