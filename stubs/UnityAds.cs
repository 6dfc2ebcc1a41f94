// Stand-in for the Unity Ads service (UnityEngine.Advertisements): it plays no video. The host says
// whether a video is ready and how the viewer ends it.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Host: whether a video is ready.</summary>
		public static bool ready = true;
		/// <summary>Host: how the viewer ends the videos shown.</summary>
		public static ShowResult viewer = ShowResult.Finished;
		/// <summary>Host: how many videos were shown.</summary>
		public static int shown;

		public static bool IsReady (string placementId = null) => ready;

		public static void Show (string placementId = null, ShowOptions options = null)
		{
			shown++;
			Debug.Log ("Unity Ads video " + placementId + " shown: " + viewer);
			options?.resultCallback?.Invoke (viewer);
		}
	}
}
