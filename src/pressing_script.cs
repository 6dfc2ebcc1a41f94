/*
 * Runs the spraying and pressing step: the cloth is wetted by fading water sprites in, then
 * pressed by fading them back out. Awake shows table_cloth in the colour chosen earlier, and the
 * Start coroutine plays the intro text and brings the shower machine in before offering the spray
 * button. The flags water_bool and press_bool drive Update. spray_on sets the first, and when that
 * fade ends the shower machine leaves and iTween's oncomplete calls press_machine_come. presses_on
 * sets the second, whose end calls next_button_come, and gotonext then loads the loading scene
 * with scene 4.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class pressing_script : MonoBehaviour {

	/// <summary>
	/// True while the water sprites fade in after spray_on; Update clears it once water is fully
	/// opaque.
	/// </summary>
	public bool water_bool;
	/// <summary>
	/// True while presses_on fades the water out; Update clears it once water reaches zero alpha.
	/// </summary>
	public bool press_bool;


	void Awake(){

		GameObject.Find ("table_cloth").GetComponent<SpriteRenderer>().enabled = true  ;
		// Needs color_selection_script.instance set before this Awake runs and a cloth_color entry
		// at selected_dress_color. Otherwise a NullReferenceException or IndexOutOfRangeException
		// stops the setup.
		GameObject.Find ("table_cloth").GetComponent<SpriteRenderer>().sprite = color_selection_script.instance.cloth_color[GameManager.Instance.selected_dress_color];
	}
	IEnumerator Start () {
		Camera.main.aspect = 1.5f;
		// bannner
		DorbeVan.ShowAddBanner(BannerAdPostion.BOTTOM_LEFT);

		yield return new WaitForSeconds(1f);
		// Same timed intro as the cutting step: text in at 1 s and out at 4 s, machine moving from
		// 5 s to 7 s, then the spray_on button and indicator are shown.
		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("Position",new Vector3(0.05f,-2.13f,0),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		GameObject.Find ("text_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3f);
		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("Position",new Vector3(10f,-2.13f,0),"time",1f,"islocal",true,"easetype","linear"));

		// Both flags are cleared before the spray button appears, so Update does nothing until
		// spray_on is pressed.
		water_bool = false;
		press_bool = false;

		yield return new WaitForSeconds(1f);
		GameObject.Find ("machine_s").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("shawer_machine"),iTween.Hash("Position",new Vector3(3.638f,4.28f,0),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		GameObject.Find ("machine_s").GetComponent<AudioSource>().Stop();
		GameObject.Find ("Canvas").transform.Find("spray_on").gameObject.SetActive(true);
		GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = true;
	}


	void Update () {
		if (water_bool) {
			// Each frame adds 0.001 alpha and rebuilds the colour as white, so any tint on these
			// sprites is replaced. From alpha 0 it takes 1000 frames to reach 1, about 16.7 s at
			// 60 fps, so the duration depends on frame rate.
			GameObject.Find ("water").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find ("water").GetComponent<SpriteRenderer>().color.a+0.001f);
			GameObject.Find ("water (1)").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find ("water (1)").GetComponent<SpriteRenderer>().color.a+0.001f);
			GameObject.Find ("water (2)").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find ("water (2)").GetComponent<SpriteRenderer>().color.a+0.001f);
			GameObject.Find ("water (3)").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find ("water (3)").GetComponent<SpriteRenderer>().color.a+0.001f);

			// Only water is tested, so the other three stop at the same moment at whatever alpha
			// they have reached.
			if (GameObject.Find ("water").GetComponent<SpriteRenderer>().color.a >= 1) {
				water_bool = false;

				GameObject.Find ("shower water").GetComponent<AudioSource>().Stop();
				GameObject.Find ("machine_s").GetComponent<AudioSource>().Stop();
				GameObject.Find ("Hit_03").GetComponent<ParticleSystem>().Play();
				GameObject.Find ("shower_particl").GetComponent<ParticleSystem>().Stop();

				GameObject.Find ("shawer_machine").GetComponent<Animator>().enabled = false;
				// The machine leaves to x = 10.46 over 2 s. iTween then calls press_machine_come
				// by name on this gameObject, which starts the press phase, so that method must
				// keep its name.
				iTween.MoveTo(GameObject.Find("shawer_machine"),iTween.Hash("Position",new Vector3(10.46f,4.28f,0),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","press_machine_come","oncompletetarget",gameObject));
			}
		}

		if (press_bool) {
			// Subtracts 0.001 per frame and also fades the silwatein sprite; from alpha 1 this
			// takes 1000 frames.
			GameObject.Find ("water").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find ("water").GetComponent<SpriteRenderer>().color.a-0.001f);
			GameObject.Find ("water (1)").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find ("water (1)").GetComponent<SpriteRenderer>().color.a-0.001f);
			GameObject.Find ("water (2)").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find ("water (2)").GetComponent<SpriteRenderer>().color.a-0.001f);
			GameObject.Find ("water (3)").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find ("water (3)").GetComponent<SpriteRenderer>().color.a-0.001f);
			GameObject.Find ("silwatein").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find ("silwatein").GetComponent<SpriteRenderer>().color.a-0.001f);
			if (GameObject.Find ("water").GetComponent<SpriteRenderer>().color.a <= 0) {
				press_bool = false;

				GameObject.Find ("machine_s").GetComponent<AudioSource>().Stop();
				GameObject.Find ("Hit_03").GetComponent<ParticleSystem>().Play();

				GameObject.Find ("press_machine").GetComponent<Animator>().enabled = false;
				GameObject.Find ("steem_partical").GetComponent<ParticleSystem>().Stop();
				// When the press machine has left, iTween calls next_button_come by name on this
				// object.
				iTween.MoveTo(GameObject.Find("press_machine"),iTween.Hash("Position",new Vector3(10.46f,4.28f,0),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","next_button_come","oncompletetarget",gameObject));
			}
		}
	}//method_end

	/// <summary>
	/// Starts the sound, particles and shower Animator, hides its own button and indicator, then
	/// sets water_bool so Update begins the fade-in.
	/// </summary>
	public void spray_on () {
		GameObject.Find ("shower water").GetComponent<AudioSource>().Play();
		GameObject.Find ("machine_s").GetComponent<AudioSource>().Play();
		GameObject.Find ("Canvas").transform.Find("spray_on").gameObject.SetActive(false);
		GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;

		GameObject.Find ("shawer_machine").GetComponent<Animator>().enabled = true;
		GameObject.Find ("shower_particl").GetComponent<ParticleSystem>().Play();

		water_bool = true;
	}//method_end

	/// <summary>
	/// Waits 1 s, then moves the press machine to local (0, 4.96) over 2 s. After the sound stops
	/// it pauses 0.3 s, then shows press_on with indicator1.
	/// </summary>
	IEnumerator press_machine_come () {
		yield return new WaitForSeconds(1f);
		GameObject.Find ("machine_s").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("press_machine"),iTween.Hash("Position",new Vector3(0f,4.96f,0),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		GameObject.Find ("machine_s").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(.3f);
		GameObject.Find ("Canvas").transform.Find("press_on").gameObject.SetActive(true);
		GameObject.Find ("indicator1").GetComponent<SpriteRenderer>().enabled = true;
	}

	/// <summary>
	/// Mirror of spray_on for the press: enables its Animator and steam particles and sets
	/// press_bool so Update fades the water out.
	/// </summary>
	public void presses_on () {
		GameObject.Find ("machine_s").GetComponent<AudioSource>().Play();
		GameObject.Find ("Canvas").transform.Find("press_on").gameObject.SetActive(false);
		GameObject.Find ("indicator1").GetComponent<SpriteRenderer>().enabled = false;

		GameObject.Find ("press_machine").GetComponent<Animator>().enabled = true;
		GameObject.Find ("steem_partical").GetComponent<ParticleSystem>().Play();
		press_bool = true;
	}//method_end

	public void next_button_come () {
		// Started by name, so this runs this class's own wait, not the one in cutting_script.
		StartCoroutine("wait");
	}

	IEnumerator wait () {
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",316f,"y",-99f,"z",0f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		GameObject.Find ("Scene Comp").GetComponent<AudioSource>().Play();
	}//method_end

	public void gotonext () {
		GameObject.Find ("Clik_1").GetComponent<AudioSource>().Play();
		// This step hands scene 4 to the loading scene, and the value must be set before
		// LoadScene.
		LoadingScene.SceneNumber = 4;
		SceneManager.LoadScene("LoadingScene");
	}//method_end
   
}//class
