using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a Unity Ads video when one is ready; DorbeVan.ShowUnityAd calls it.
/// </summary>
public class UnityAdsHelper : MonoBehaviour
{

	public static void ShowAd ()
	{
		if (Advertisement.IsReady ())
		{
			Advertisement.Show ();
		}
		else
		{
			Debug.Log ("Unity Ads video is not ready");
		}
	}
}
