/*
 * Gates a button behind a Unity Ads rewarded video. Update makes the button clickable only while
 * the placement is ready and swaps in the lock sprite otherwise. A finished video stores 1 in
 * PlayerPrefs under the GameObject's name, so from then on Start unlocks the button at once and
 * removes this component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

[RequireComponent (typeof (Button))]

public class RewardedButton : MonoBehaviour {
	
	Button myButton;
	public GameObject videoIcon;
	Sprite videoIconSprite;

	public Sprite lockIcon;

	string placementId = "rewardedVideo";

	void Start ()
	{
		myButton = GetComponent<Button> ();

		videoIconSprite = videoIcon.GetComponent<SpriteRenderer> ().sprite;

		// GetInt returns 0 for a missing key, so only an earned reward skips the ad wiring;
		// GameObjects with the same name share one flag.
		if (PlayerPrefs.GetInt (gameObject.name) == 1) {
			myButton.onClick.RemoveListener (ShowAd);
			Destroy (this);
			Destroy (videoIcon);
			myButton.interactable = true;
			return;
		}

		if (myButton)
		{
			myButton.onClick.AddListener (ShowAd);
		}
	}

	void Update ()
	{
		if (myButton)
		{
			// Polled every frame, so the button locks again as soon as the placement stops being
			// ready.
			myButton.interactable = Advertisement.IsReady (placementId);

			if (myButton.interactable)
			{
				videoIcon.GetComponent<SpriteRenderer> ().sprite = videoIconSprite;
			} 
			else 
			{
				videoIcon.GetComponent<SpriteRenderer> ().sprite = lockIcon;

			}
		}
	}

	void ShowAd ()
	{
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;

		Advertisement.Show (placementId, options);
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("-----------------------------Video completed - Offer a reward to the player-----------------------");
			// Only Finished grants the reward; Skipped and Failed just log and leave the button
			// wired, so the player can try again.
			PlayerPrefs.SetInt (gameObject.name, 1);
			myButton.onClick.RemoveListener (ShowAd);
			Destroy (this);
			Destroy (videoIcon);
			myButton.interactable = true;
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("------------------------Video was skipped - Do NOT reward the player-------------------------------");

			break;
		case ShowResult.Failed:
			Debug.LogError ("---------------------------------Video failed to show-------------------------------------");

			break;
		}
	}
}
