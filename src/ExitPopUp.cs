/*
 * Runs an exit-confirmation popup. Pressing Escape tints the popup background with a random colour
 * from arrayOfColors, shows it and hides whichever of the three main-page buttons are assigned.
 * NoButton undoes both steps, and YesButton quits. The rate and more-fun buttons open an address
 * chosen for the platform, and each button handler plays the click sound first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitPopUp : MonoBehaviour
{
	public GameObject ExitPopBg;
	public GameObject playOfMainPage;
	public GameObject rateOfMainPage;
	public GameObject moreFunOfMainPage;

	public AudioSource buttonAudioSource;
	public AudioClip buttonClickSound;



	public string RateUs_Android;
	public string MoreFun_Android;

	public string RateUs_iOS;
	public string MoreFun_iOS;


	public Color[] arrayOfColors= new Color[7];

	// Use this for initialization
	void Start ()
	{

		ExitPopBg.SetActive (false);

	}

	// Update is called once per frame
	void Update ()
	{

		// GetKey stays true every frame Escape is held, but the activeSelf check lets only the
		// first of those frames through, so the colour is picked once per opening.
		if (Input.GetKey (KeyCode.Escape) && !ExitPopBg.activeSelf)
		{
			// With int bounds Random.Range excludes the maximum, so seven colours give an index
			// from 0 to 6; an empty array leaves no valid index.
			ExitPopBg.GetComponent<Image> ().color = arrayOfColors [Random.Range (0, arrayOfColors.Length)];

			Debug.Log ("Exit Button Pressed");
			ExitPopBg.SetActive (true);

			if (playOfMainPage != null)
			{
				playOfMainPage.SetActive (false);
			}
			if (rateOfMainPage != null)
			{
				rateOfMainPage.SetActive (false);
			}
			if (moreFunOfMainPage != null)
			{
				moreFunOfMainPage.SetActive (false);
			}

		}



	}

	public void YesButton ()
	{
		buttonAudioSource.PlayOneShot (buttonClickSound);
		Application.Quit ();
	}

	public void NoButton ()
	{
		buttonAudioSource.PlayOneShot (buttonClickSound);
		ExitPopBg.GetComponent<Image> ().color = Color.white;
		ExitPopBg.SetActive (false);
		if (playOfMainPage != null)
		{
			playOfMainPage.SetActive (true);
		}
		if (rateOfMainPage != null)
		{
			rateOfMainPage.SetActive (true);
		}
		if (moreFunOfMainPage != null)
		{
			moreFunOfMainPage.SetActive (true);
		}

	}

	public void rateButton ()
	{
		
		buttonAudioSource.PlayOneShot (buttonClickSound);

		// iOS players get the iOS address; every other platform, the editor included, gets the
		// Android one.
		Application.OpenURL (Application.platform == RuntimePlatform.IPhonePlayer ? RateUs_iOS : RateUs_Android);
	}

	public void moreFunButton ()
	{
		
		buttonAudioSource.PlayOneShot (buttonClickSound);
		Application.OpenURL (Application.platform == RuntimePlatform.IPhonePlayer ? MoreFun_iOS : MoreFun_Android);
	}

}
