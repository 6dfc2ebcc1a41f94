/*
 * Locks a clickable 3D object behind a rewarded video. A click shows a Unity Ads video when
 * UnityAdAvailable is set, or otherwise an AdColony one when DorbeVan reports it ready, and then
 * tints the object with a random colour. Update polls AdColony each frame and shows the lock
 * sprite when neither flag is set. Either network's completion reaches GiveRewardToUser, which
 * stores the unlock in PlayerPrefs under the GameObject's name, so the Start of later loads
 * unlocks at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

[RequireComponent(typeof(BoxCollider))]

public class RewardedButton_GARBERO : MonoBehaviour {
	
	private BoxCollider myBoxCollider;
	public GameObject RewardedPopUp;
	public Sprite lockIcon;

	public GameObject videoIcon;
	private Sprite videoIconSprite;

	private bool UnityAdAvailable;
	private bool AdcolonyAdAvailable;



	System.Collections.Generic.List<Color> arrayOfColors = new System.Collections.Generic.List<Color> ();


	string placementId = "rewardedVideo";

	/// <summary>
	/// OnRewardedCompleted is reached through the type, so it is a static event; removing the
	/// handler here stops it from outliving the component.
	/// </summary>
	void OnDisable () {
		Debug.Log ("===================================Rewarded Done");
		AdcolonyAds.OnRewardedCompleted -= GiveRewardToUser;
	}

	void Start ()
	{
		arrayOfColors.Add (Color.red);
		arrayOfColors.Add (Color.blue);
		arrayOfColors.Add (Color.green);
		arrayOfColors.Add (Color.white);
		arrayOfColors.Add (Color.yellow);

		myBoxCollider = GetComponent<BoxCollider> ();

		videoIconSprite = videoIcon.GetComponent<SpriteRenderer> ().sprite;

		if (PlayerPrefs.GetInt (gameObject.name) == 1) {

			Destroy (GetComponent<RewardedButton_GARBERO> ());
			Destroy (videoIcon);
			videoIcon = null;
			GetComponent<BoxCollider> ().enabled = true;
			// Destroy waits for the end of the frame; Update must not reach the nulled videoIcon first.
			enabled = false;
		}


	}


	void OnMouseDown () {


		Debug.Log ("Clicked");

		if (UnityAdAvailable) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;

			Advertisement.Show (placementId, options);
		} else if (AdcolonyAdAvailable) {
			
			// Only AdColony plays subscribe; Unity Ads reports through HandleShowResult instead.
			AdcolonyAds.OnRewardedCompleted += GiveRewardToUser;
			DorbeVan.ShowAdcolonyRewardedAd ();
		}

		// The tint happens on every click, whether or not an ad was shown.
		gameObject.GetComponent<Renderer> ().material.color = arrayOfColors [Random.Range (0, arrayOfColors.Count)];



	}


	void Update ()
	{


		if (myBoxCollider)
		{
			// The AdColony check runs every frame, so the icon follows that network's readiness.
			AdcolonyAdAvailable = DorbeVan.IsAdcolonyRewardedAvailabe ();

			if (UnityAdAvailable || AdcolonyAdAvailable)
			{

				videoIcon.GetComponent<SpriteRenderer> ().sprite = videoIconSprite;
			} 
			else 
			{
				videoIcon.GetComponent<SpriteRenderer> ().sprite = lockIcon;

			}
		}
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("-----------------------------Video completed - Offer a reward to the player-----------------------");

			GiveRewardToUser ();
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("------------------------Video was skipped - Do NOT reward the player-------------------------------");

			break;
		case ShowResult.Failed:
			Debug.LogError ("---------------------------------Video failed to show-------------------------------------");

			break;
		}
	}


	/// <summary>
	/// Both networks' completion paths end here; objects that share a name also share the stored
	/// unlock.
	/// </summary>
	void GiveRewardToUser ()
	{
		Debug.Log ("Giving Reward To The User");
		PlayerPrefs.SetInt (gameObject.name, 1);
		Destroy (GetComponent<RewardedButton_GARBERO> ());
		Destroy (videoIcon);
		videoIcon = null;
		GetComponent<BoxCollider> ().enabled = true;
	}

}
