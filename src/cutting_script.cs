/*
 * Sets up the dotting and cutting step for the dress chosen earlier and runs its timed intro.
 * Awake reads GameManager.Instance.selected_dress_shape and selected_dress_color to show one of
 * the three dress objects and fill the shared part renderers from matching sprite arrays. Start,
 * as a coroutine, slides the instruction text in and out, then brings the dots machine on screen
 * before showing the first button. dot_machine_on and cutting_machine_on write
 * GameManager.Instance.selected_machine and enable the dots machine Animator. next_button_come
 * reveals the next button, and gotonext hands scene 5 to the loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cutting_script : MonoBehaviour
{
	
	/// <summary>
	/// The sprite arrays are indexed by selected_dress_color, so each one needs an entry for every
	/// colour choice; an index past the end throws IndexOutOfRangeException in Awake.
	/// </summary>
	public Sprite[] d1_middel;
	public Sprite[] d1_pie1;
	public Sprite[] d1_pie2;
	public Sprite[] d1_pie3;
	public Sprite[] d1_pie4;

	public Sprite[] d2_middel;
	public Sprite[] d2_pie1;
	public Sprite[] d2_pie2;
	public Sprite[] d2_pie3;
	public Sprite[] d2_pie4;
	/// <summary>
	/// Used only for shape 2, where it replaces the table_cloth sprite.
	/// </summary>
	public Sprite[] d2_back;

	public Sprite[] d3_middel;
	public Sprite[] d3_pie1;
	public Sprite[] d3_pie2;
	public Sprite[] d3_pie3;
	public Sprite[] d3_pie4;

	public GameObject dress1;
	public GameObject dress2;
	public GameObject dress3;

	public GameObject machine1;
	public GameObject machine2;

	/// <summary>
	/// Set in Awake to the latest instance so other scripts can reach this one; it is null until
	/// Awake has run.
	/// </summary>
	public static cutting_script instance;


	void Awake(){
		instance = this;
		//dress 1 
		if(GameManager.Instance.selected_dress_shape == 1){
			// The Animator is turned off, reset with Rebind and pointed at this shape's clip. The
			// clip is chosen now but does not advance until dot_machine_on or cutting_machine_on
			// enables the Animator again.
			GameObject.Find ("dots_machine").GetComponent<Animator>().enabled = false;
			GameObject.Find ("dots_machine").GetComponent<Animator>().Rebind();
			GameObject.Find ("dots_machine").GetComponent<Animator>().Play("dots_machine_animation");

			// Only the matching dress is activated; a shape other than 1, 2 or 3 leaves all three
			// as they were and changes no sprites.
			dress1.SetActive(true);
			// GameObject.Find returns only active objects, which is why the dress is activated
			// before its 1_part to middel children are looked up by name.
			GameObject.Find ("1_part").GetComponent<SpriteRenderer>().sprite = d1_pie1[GameManager.Instance.selected_dress_color];
			GameObject.Find ("2_part").GetComponent<SpriteRenderer>().sprite = d1_pie2[GameManager.Instance.selected_dress_color];
			GameObject.Find ("3_part").GetComponent<SpriteRenderer>().sprite = d1_pie3[GameManager.Instance.selected_dress_color];
			GameObject.Find ("4_part").GetComponent<SpriteRenderer>().sprite = d1_pie4[GameManager.Instance.selected_dress_color];
			GameObject.Find ("middel").GetComponent<SpriteRenderer>().sprite = d1_middel[GameManager.Instance.selected_dress_color];
		}	

		//dress 2 
		if(GameManager.Instance.selected_dress_shape == 2){
			GameObject.Find ("dots_machine").GetComponent<Animator>().enabled = false;
			GameObject.Find ("dots_machine").GetComponent<Animator>().Rebind();
			GameObject.Find ("dots_machine").GetComponent<Animator>().Play("dress_2_dot_animation");

			dress2.SetActive(true);
			GameObject.Find ("1_part").GetComponent<SpriteRenderer>().sprite = d2_pie1[GameManager.Instance.selected_dress_color];
			GameObject.Find ("2_part").GetComponent<SpriteRenderer>().sprite = d2_pie2[GameManager.Instance.selected_dress_color];
			GameObject.Find ("3_part").GetComponent<SpriteRenderer>().sprite = d2_pie3[GameManager.Instance.selected_dress_color];
			GameObject.Find ("4_part").GetComponent<SpriteRenderer>().sprite = d2_pie4[GameManager.Instance.selected_dress_color];
			GameObject.Find ("middel").GetComponent<SpriteRenderer>().sprite = d2_middel[GameManager.Instance.selected_dress_color];
			// Shape 2 also recolours table_cloth; shapes 1 and 3 leave its sprite alone.
			GameObject.Find ("table_cloth").GetComponent<SpriteRenderer>().sprite = d2_back[GameManager.Instance.selected_dress_color];

		}

		//dress 3
		if(GameManager.Instance.selected_dress_shape == 3){
			GameObject.Find ("dots_machine").GetComponent<Animator>().enabled = false;
			GameObject.Find ("dots_machine").GetComponent<Animator>().Rebind();
			GameObject.Find ("dots_machine").GetComponent<Animator>().Play("dress_3_dots_animation");

			dress3.SetActive(true);
			GameObject.Find ("1_part").GetComponent<SpriteRenderer>().sprite = d3_pie1[GameManager.Instance.selected_dress_color];
			GameObject.Find ("2_part").GetComponent<SpriteRenderer>().sprite = d3_pie2[GameManager.Instance.selected_dress_color];
			GameObject.Find ("3_part").GetComponent<SpriteRenderer>().sprite = d3_pie3[GameManager.Instance.selected_dress_color];
			GameObject.Find ("4_part").GetComponent<SpriteRenderer>().sprite = d3_pie4[GameManager.Instance.selected_dress_color];
			GameObject.Find ("middel").GetComponent<SpriteRenderer>().sprite = d3_middel[GameManager.Instance.selected_dress_color];
		}
	}

	// Use this for initialization
	IEnumerator Start ()
	{
		// Forces a 3:2 aspect ratio on the main camera whatever the screen size.
		Camera.main.aspect = 1.5f;
		yield return new WaitForSeconds (1f);
		// Timeline: at 1 s the text slides in over 1 s with its sound, and at 4 s it slides off to
		// x = 10. At 5 s the dots machine starts a 2 s move, and at 7 s its sound stops and the
		// first button and indicator appear.
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("Position", new Vector3 (0.05f, -2.13f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find ("text_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("Position", new Vector3 (10f, -2.13f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
		// Resets the shared dotted_count before the machine arrives, so a count from an earlier
		// visit does not carry into this step.
		GameManager.Instance.dotted_count = 0;
		yield return new WaitForSeconds(1f);
		GameObject.Find ("machine_s").GetComponent<AudioSource>().Play();
		iTween.MoveTo (GameObject.Find ("dots_machine"), iTween.Hash ("Position", new Vector3 (-4f, 3.28f, 0), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		GameObject.Find ("machine_s").GetComponent<AudioSource>().Stop();
		// on1 is reached with transform.Find under Canvas because, unlike GameObject.Find, it also
		// finds an inactive child.
		GameObject.Find ("Canvas").transform.Find("on1").gameObject.SetActive(true);
		GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}


	public void dot_machine_on(){
		// Records machine 1 in GameManager, hides the button and indicator, and enables the
		// Animator that Awake primed.
		GameManager.Instance.selected_machine = 1;
		GameObject.Find ("tic tic machine").GetComponent<AudioSource>().Play();
		GameObject.Find ("Canvas").transform.Find("on1").gameObject.SetActive(false);
		GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find ("dots_machine").GetComponent<Animator> ().enabled = true;
	}//methdo_end
	public void cutting_machine_on(){
		// Same pattern for machine 2: the count is reset again so this phase tallies from zero,
		// and the laser sprite is made visible.
		GameManager.Instance.dotted_count = 0;
		GameObject.Find ("laser machine").GetComponent<AudioSource>().Play();
		GameManager.Instance.selected_machine = 2;
		GameObject.Find ("laser").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("Canvas").transform.Find("on2").gameObject.SetActive(false);
		GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find ("dots_machine").GetComponent<Animator> ().enabled = true;
	}//method_end

	public void next_button_come () {
		// The coroutine is started by its name string, so renaming wait breaks this call without a
		// compile error.
		StartCoroutine("wait");
	}

	IEnumerator wait () {
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();
		// Once the particles start, the next button moves to local (316, -99, 0) over 1 s with an
		// elastic ease.
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",316f,"y",-99f,"z",0f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		GameObject.Find ("Scene Comp").GetComponent<AudioSource>().Play();
	}//method_end

	public void gotonext () {
		GameObject.Find ("Clik_1").GetComponent<AudioSource>().Play();
		// SceneNumber is a static value read by the loading scene, so it must be set before
		// LoadScene; this step hands on 5.
		LoadingScene.SceneNumber = 5;
		SceneManager.LoadScene("LoadingScene");
	}//method_end
}
