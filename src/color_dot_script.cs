/*
 * Reveals a dot when an object tagged "needal" enters its trigger and adds one to the shared
 * GameManager.Instance.color_dotted_count. Every dot increments the same counter, so progress is
 * counted across all the dots. The final count depends on selected_dress_shape: 121, 137 or 117.
 * When a hit brings the counter to exactly that value, the sewing sound stops, a particle effect
 * plays, the machine's collider, m_off button and animators are switched off, and the texture
 * button is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class color_dot_script : MonoBehaviour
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
	/// Unity runs this as a coroutine because it returns IEnumerator. Only the other collider's tag
	/// is checked. A selected_dress_shape other than 1, 2 or 3 leaves the dot untouched.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		Debug.Log ("gatter kamina hy");
		if (col.gameObject.tag == "needal") {
			Debug.Log ("spriterenderon ho gya hy");
			if (GameManager.Instance.selected_dress_shape == 1) {
				gameObject.GetComponent<SpriteRenderer>().enabled=true;
				// Turning off this dot's collider stops a later needle pass from counting the same
				// dot again.
				gameObject.GetComponent<BoxCollider> ().enabled = false;
				GameManager.Instance.color_dotted_count++;
				Debug.Log (GameManager.Instance.color_dotted_count);
				// The test is equality, so only the hit that lands exactly on 121 runs the finish
				// steps.
				if (GameManager.Instance.color_dotted_count == 121) {
					
					GameObject.Find ("sewing machine").GetComponent<AudioSource> ().Stop ();
					GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
					GameObject.Find ("middel").GetComponent<BoxCollider> ().enabled = false;
					// m_on and m_off are reached through Canvas with transform.Find, which also
					// finds inactive children, unlike GameObject.Find.
					GameObject.Find ("Canvas").transform.Find ("m_on").gameObject.SetActive (false);
					GameObject.Find ("Canvas").transform.Find ("m_off").gameObject.SetActive (true);
					// GameObject.Find only returns active objects, so this lookup depends on m_off
					// having been activated on the line above.
					GameObject.Find ("m_off").GetComponent<Button> ().enabled = false;
					GameObject.Find ("real_machine").GetComponent<Animator> ().enabled = false;
					GameObject.Find ("tread").GetComponent<Animator> ().enabled = false;
					GameObject.Find ("thread1").GetComponent<Animator> ().enabled = false;
					GameObject.Find ("needle1").GetComponent<Animator> ().enabled = false;
					GameObject.Find("Canvas").transform.Find("texture_button").gameObject.SetActive(true);
					yield return new WaitForSeconds (1f);
				}
			}else if (GameManager.Instance.selected_dress_shape == 2) {
				gameObject.GetComponent<SpriteRenderer>().enabled=true;
				gameObject.GetComponent<BoxCollider> ().enabled = false;
				GameManager.Instance.color_dotted_count++;
				Debug.Log (GameManager.Instance.color_dotted_count);
				// Same finish steps as shape 1, with a final count of 137, needle1's animator
				// switched off before the others, and no wait at the end.
				if (GameManager.Instance.color_dotted_count == 137) {
					GameObject.Find ("sewing machine").GetComponent<AudioSource> ().Stop ();
					GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
					GameObject.Find ("middel").GetComponent<BoxCollider> ().enabled = false;
					GameObject.Find ("Canvas").transform.Find ("m_on").gameObject.SetActive (false);
					GameObject.Find ("Canvas").transform.Find ("m_off").gameObject.SetActive (true);
					GameObject.Find ("m_off").GetComponent<Button> ().enabled = false;
					GameObject.Find ("needle1").GetComponent<Animator> ().enabled = false;
					GameObject.Find ("real_machine").GetComponent<Animator> ().enabled = false;
					GameObject.Find ("tread").GetComponent<Animator> ().enabled = false;
					GameObject.Find ("thread1").GetComponent<Animator> ().enabled = false;
					GameObject.Find("Canvas").transform.Find("texture_button").gameObject.SetActive(true);
				}
			}else if (GameManager.Instance.selected_dress_shape == 3) {
				gameObject.GetComponent<SpriteRenderer>().enabled=true;
				gameObject.GetComponent<BoxCollider> ().enabled = false;
				GameManager.Instance.color_dotted_count++;
				Debug.Log (GameManager.Instance.color_dotted_count);
				// Shape 3 finishes at 117 and otherwise matches shape 2.
				if (GameManager.Instance.color_dotted_count == 117) {
					GameObject.Find ("sewing machine").GetComponent<AudioSource> ().Stop ();
					GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
					GameObject.Find ("middel").GetComponent<BoxCollider> ().enabled = false;
					GameObject.Find ("Canvas").transform.Find ("m_on").gameObject.SetActive (false);
					GameObject.Find ("Canvas").transform.Find ("m_off").gameObject.SetActive (true);
					GameObject.Find ("m_off").GetComponent<Button> ().enabled = false;
					GameObject.Find ("needle1").GetComponent<Animator> ().enabled = false;
					GameObject.Find ("real_machine").GetComponent<Animator> ().enabled = false;
					GameObject.Find ("tread").GetComponent<Animator> ().enabled = false;
					GameObject.Find ("thread1").GetComponent<Animator> ().enabled = false;
					GameObject.Find("Canvas").transform.Find("texture_button").gameObject.SetActive(true);
				}
			}
		}
	}
	
}
