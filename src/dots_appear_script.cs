/*
 * Reveals or hides dots as an object tagged "dots_machine" passes through them, adds each hit to
 * the shared GameManager.Instance.dotted_count, and runs the end of the dotting step when that
 * count reaches a per-shape value. The branch depends on both selected_dress_shape (1 to 3) and
 * selected_machine (1 or 2). With machine 1 the dots are shown, and at the final count the machine
 * slides out, cutting_script.instance swaps machine1 for machine2, and the machine slides back for
 * another pass. With machine 2 the dots are hidden and 1_part to 3_part move into place at set
 * counts. At the final count 4_part moves, the machine is sent away, and next_button_come is
 * called on the Steching_scene object's cutting_script.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dots_appear_script : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// This runs as a coroutine because it returns IEnumerator, so the WaitForSeconds pauses below
	/// delay only this dot's sequence. Disabling this dot's SpriteRenderer or collider does not
	/// stop the coroutine. Deactivating or destroying the object would stop it.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "dots_machine") {
			Debug.Log ("spriterenderon ho gya hy");
			if (GameManager.Instance.selected_dress_shape == 1) {
				if (GameManager.Instance.selected_machine == 1) {
					gameObject.GetComponent<SpriteRenderer>().enabled=true;
					GameManager.Instance.dotted_count++;
					Debug.Log (GameManager.Instance.dotted_count);
					// Finish sequence for shape 1 on machine 1, run only by the hit that makes the
					// count exactly 121. Each 2-second wait after a 2-second iTween.MoveTo matches
					// the tween's time, so the next step begins once the slide has ended.
					if (GameManager.Instance.dotted_count == 121) {
						yield return new WaitForSeconds (1f);
						GameObject.Find ("tic tic machine").GetComponent<AudioSource> ().Stop ();
						GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("dots_machine").GetComponent<Animator>().enabled=false;
						yield return new WaitForSeconds (1f);
						// Slides dots_machine in local space to (-9.99, 3.28, 0) over 2 seconds
						// with a linear ease.
						iTween.MoveTo(GameObject.Find ("dots_machine"), iTween.Hash("Position",new Vector3(-9.99f,3.28f,0),"time",2f,"islocal",true,"easetype", iTween.EaseType.linear));
						yield return new WaitForSeconds (2f);
						// The machine swap happens while dots_machine sits at x -9.99, between the
						// outbound slide and the return slide.
						cutting_script.instance.machine1.SetActive (false);
						cutting_script.instance.machine2.SetActive (true);
						yield return new WaitForSeconds (1f);
						GameObject.Find ("machine_s").GetComponent<AudioSource> ().Play ();
						// Returns dots_machine to local x -4 while machine_s plays. The sound is
						// stopped after the same 2 seconds.
						iTween.MoveTo(GameObject.Find ("dots_machine"), iTween.Hash("Position",new Vector3(-4f,3.28f,0),"time",2f,"islocal",true,"easetype", iTween.EaseType.linear));
						yield return new WaitForSeconds (2f);
						GameObject.Find ("machine_s").GetComponent<AudioSource> ().Stop ();
						// A time of 0.001 seconds makes this move of machine1 to the local origin
						// effectively instant.
						iTween.MoveTo(GameObject.Find ("machine1"), iTween.Hash("Position",new Vector3(0f,0f,0f),"time",0.001f,"islocal",true,"easetype", iTween.EaseType.linear));
						GameObject.Find ("Canvas").transform.Find ("on2").gameObject.SetActive (true);
						GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled=true;
						// The Animator is left disabled and reset with Rebind, then Play selects
						// dots_machine_animation as its state. Shapes 2 and 3 name their own
						// states here.
						GameObject.Find ("dots_machine").GetComponent<Animator>().enabled=false;
						GameObject.Find ("dots_machine").GetComponent<Animator> ().Rebind ();

						GameObject.Find ("dots_machine").GetComponent<Animator> ().Play ("dots_machine_animation");
					}
				} else if (GameManager.Instance.selected_machine == 2) {
					// Machine 2 hides the dot and turns off its collider, so each dot counts once
					// and vanishes as the machine passes.
					gameObject.GetComponent<SpriteRenderer> ().enabled = false;
					gameObject.GetComponent<BoxCollider> ().enabled = false;
					GameManager.Instance.dotted_count++;
					Debug.Log (GameManager.Instance.dotted_count);
					// The else-if chain fires one move per count. At 32, 69 and 89, the pieces
					// 1_part, 2_part and 3_part slide over 1 second to fixed local positions, and
					// 121 ends the step. For example, the 69th hit runs only the 2_part move.
					if (GameManager.Instance.dotted_count == 32) {
						iTween.MoveTo (GameObject.Find ("1_part"), iTween.Hash ("Position", new Vector3 (-2.63f, 1.32f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					}else if (GameManager.Instance.dotted_count == 69) {
						iTween.MoveTo (GameObject.Find ("2_part"), iTween.Hash ("Position", new Vector3 (2.11f, 1.62f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					}else if (GameManager.Instance.dotted_count == 89) {
						iTween.MoveTo (GameObject.Find ("3_part"), iTween.Hash ("Position", new Vector3 (1.93f, -1.48f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					}else if (GameManager.Instance.dotted_count == 121) {
						// After the particles and a 1-second wait, the laser sound stops and
						// 4_part moves in while the machine's animator is disabled. One second
						// later dots_machine slides out, and next_button_come is called at once,
						// without waiting for that 2-second slide.
						GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
						yield return new WaitForSeconds (1f);
						GameObject.Find ("laser machine").GetComponent<AudioSource> ().Stop ();
						iTween.MoveTo (GameObject.Find ("4_part"), iTween.Hash ("Position", new Vector3 (-2.75f, -1.29f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
						GameObject.Find ("dots_machine").GetComponent<Animator>().enabled=false;
						yield return new WaitForSeconds (1f);
						iTween.MoveTo(GameObject.Find ("dots_machine"), iTween.Hash("Position",new Vector3(-9.99f,3.28f,0),"time",2f,"islocal",true,"easetype", iTween.EaseType.linear));
						GameObject.Find ("Steching_scene").GetComponent<cutting_script> ().next_button_come ();
					}
				}
			}else if (GameManager.Instance.selected_dress_shape == 2) {
				if (GameManager.Instance.selected_machine == 1) {
					gameObject.GetComponent<SpriteRenderer>().enabled=true;
					GameManager.Instance.dotted_count++;
					Debug.Log (GameManager.Instance.dotted_count);
					// Shape 2 runs the same machine 1 sequence with a final count of 138, but the
					// particles play before the first wait rather than after it.
					if (GameManager.Instance.dotted_count == 138) {
						GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
						yield return new WaitForSeconds (1f);
						GameObject.Find ("tic tic machine").GetComponent<AudioSource> ().Stop ();
						GameObject.Find ("dots_machine").GetComponent<Animator>().enabled=false;
						yield return new WaitForSeconds (1f);
						iTween.MoveTo(GameObject.Find ("dots_machine"), iTween.Hash("Position",new Vector3(-9.99f,3.28f,0),"time",2f,"islocal",true,"easetype", iTween.EaseType.linear));
						yield return new WaitForSeconds (2f);
						cutting_script.instance.machine1.SetActive (false);
						cutting_script.instance.machine2.SetActive (true);
						yield return new WaitForSeconds (1f);
						GameObject.Find ("machine_s").GetComponent<AudioSource> ().Play ();
						iTween.MoveTo(GameObject.Find ("dots_machine"), iTween.Hash("Position",new Vector3(-4f,3.28f,0),"time",2f,"islocal",true,"easetype", iTween.EaseType.linear));
						yield return new WaitForSeconds (2f);
						GameObject.Find ("machine_s").GetComponent<AudioSource> ().Stop ();
						iTween.MoveTo(GameObject.Find ("machine1"), iTween.Hash("Position",new Vector3(0f,0f,0f),"time",0.001f,"islocal",true,"easetype", iTween.EaseType.linear));
						GameObject.Find ("Canvas").transform.Find ("on2").gameObject.SetActive (true);
						GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled=true;
						GameObject.Find ("dots_machine").GetComponent<Animator>().enabled=false;
						GameObject.Find ("dots_machine").GetComponent<Animator> ().Rebind ();

						GameObject.Find ("dots_machine").GetComponent<Animator> ().Play ("dress_2_dot_animation");
					}
				} else if (GameManager.Instance.selected_machine == 2) {
					// For shape 2 on machine 2, every hit also hides the table_cloth sprite, which
					// is looked up by name each time.
					GameObject.Find ("table_cloth").GetComponent<SpriteRenderer>().enabled=false;
					gameObject.GetComponent<SpriteRenderer>().enabled=false;
					gameObject.GetComponent<BoxCollider> ().enabled = false;
					GameManager.Instance.dotted_count++;
					Debug.Log (GameManager.Instance.dotted_count);
					if (GameManager.Instance.dotted_count == 32) {
						iTween.MoveTo (GameObject.Find ("1_part"), iTween.Hash ("Position", new Vector3 (-2.63f, 1.32f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					}else if (GameManager.Instance.dotted_count == 69) {
						iTween.MoveTo (GameObject.Find ("2_part"), iTween.Hash ("Position", new Vector3 (2.11f, 1.62f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					}else if (GameManager.Instance.dotted_count == 112) {
						iTween.MoveTo (GameObject.Find ("3_part"), iTween.Hash ("Position", new Vector3 (1.93f, -1.48f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					}else if (GameManager.Instance.dotted_count == 138) {
						GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
						yield return new WaitForSeconds (1f);
						GameObject.Find ("laser machine").GetComponent<AudioSource> ().Stop ();
						iTween.MoveTo (GameObject.Find ("4_part"), iTween.Hash ("Position", new Vector3 (-2.75f, -1.29f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
						GameObject.Find ("dots_machine").GetComponent<Animator>().enabled=false;
						yield return new WaitForSeconds (1f);
						iTween.MoveTo(GameObject.Find ("dots_machine"), iTween.Hash("Position",new Vector3(-9.99f,3.28f,0),"time",2f,"islocal",true,"easetype", iTween.EaseType.linear));
						GameObject.Find ("Steching_scene").GetComponent<cutting_script> ().next_button_come ();
					}
				}
			}else if (GameManager.Instance.selected_dress_shape == 3) {
				if (GameManager.Instance.selected_machine == 1) {
					gameObject.GetComponent<SpriteRenderer>().enabled=true;
					GameManager.Instance.dotted_count++;
					Debug.Log (GameManager.Instance.dotted_count);
					// Shape 3 repeats the machine 1 sequence with a final count of 117 and ends on
					// the dress_3_dots_animation state.
					if (GameManager.Instance.dotted_count == 117) {
						GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
						yield return new WaitForSeconds (1f);
						GameObject.Find ("tic tic machine").GetComponent<AudioSource> ().Stop ();
						GameObject.Find ("dots_machine").GetComponent<Animator>().enabled=false;
						yield return new WaitForSeconds (1f);
						iTween.MoveTo(GameObject.Find ("dots_machine"), iTween.Hash("Position",new Vector3(-9.99f,3.28f,0),"time",2f,"islocal",true,"easetype", iTween.EaseType.linear));
						yield return new WaitForSeconds (2f);
						cutting_script.instance.machine1.SetActive (false);
						cutting_script.instance.machine2.SetActive (true);
						yield return new WaitForSeconds (1f);
						GameObject.Find ("machine_s").GetComponent<AudioSource> ().Play ();
						iTween.MoveTo(GameObject.Find ("dots_machine"), iTween.Hash("Position",new Vector3(-4f,3.28f,0),"time",2f,"islocal",true,"easetype", iTween.EaseType.linear));
						yield return new WaitForSeconds (2f);
						GameObject.Find ("machine_s").GetComponent<AudioSource> ().Stop ();
						iTween.MoveTo(GameObject.Find ("machine1"), iTween.Hash("Position",new Vector3(0f,0f,0f),"time",0.001f,"islocal",true,"easetype", iTween.EaseType.linear));
						GameObject.Find ("Canvas").transform.Find ("on2").gameObject.SetActive (true);
						GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled=true;
						GameObject.Find ("dots_machine").GetComponent<Animator>().enabled=false;
						GameObject.Find ("dots_machine").GetComponent<Animator> ().Rebind ();

						GameObject.Find ("dots_machine").GetComponent<Animator> ().Play ("dress_3_dots_animation");
					}
				} else if (GameManager.Instance.selected_machine == 2) {
					gameObject.GetComponent<SpriteRenderer>().enabled=false;
					gameObject.GetComponent<BoxCollider> ().enabled = false;
					GameManager.Instance.dotted_count++;
					Debug.Log (GameManager.Instance.dotted_count);
					if (GameManager.Instance.dotted_count == 32) {
						iTween.MoveTo (GameObject.Find ("1_part"), iTween.Hash ("Position", new Vector3 (-2.63f, 1.32f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					}else if (GameManager.Instance.dotted_count == 69) {
						iTween.MoveTo (GameObject.Find ("2_part"), iTween.Hash ("Position", new Vector3 (2.11f, 1.62f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					}else if (GameManager.Instance.dotted_count == 92) {
						iTween.MoveTo (GameObject.Find ("3_part"), iTween.Hash ("Position", new Vector3 (1.93f, -1.48f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					}else if (GameManager.Instance.dotted_count == 117) {
						GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
						yield return new WaitForSeconds (1f);
						GameObject.Find ("laser machine").GetComponent<AudioSource> ().Stop ();
						iTween.MoveTo (GameObject.Find ("4_part"), iTween.Hash ("Position", new Vector3 (-2.75f, -1.29f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
						GameObject.Find ("dots_machine").GetComponent<Animator>().enabled=false;
						yield return new WaitForSeconds (1f);
						iTween.MoveTo(GameObject.Find ("dots_machine"), iTween.Hash("Position",new Vector3(-9.99f,3.28f,0),"time",2f,"islocal",true,"easetype", iTween.EaseType.linear));
						// Steching_scene is looked up by name at call time, so it must be active
						// in the scene for GameObject.Find to return it.
						GameObject.Find ("Steching_scene").GetComponent<cutting_script> ().next_button_come ();
					}
				}
			}
		}
	}
	
}
