/*
 * Runs the accessory scene. Awake shows the chosen dress with the colour sprite and the texture
 * overlay picked in the sewing scene through GameManager.texture_count. Start plays a caption,
 * resets the shared counters and the pick flags, and slides the button row in. Each panel button
 * opens one of three panels and closes the other two. Each pick sets an accessory sprite and its
 * flag. Once a necklace, a bag and a crown have all been picked, the next button is shown once,
 * and gotonext hands control to the loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class dress_up_script : MonoBehaviour
{

    public GameObject dress1;
    public GameObject dress2;
    public GameObject dress3;

    public Sprite[] d1_middel;
    public Sprite[] d2_middel;
    public Sprite[] d3_middel;

    /// <summary>
    /// Indexed by the argument of the matching pick method. The three arrays can differ in length.
    /// </summary>
    public Sprite[] crown;
    public Sprite[] bags;
    public Sprite[] neclus;

    /// <summary>
    /// Indexed by GameManager.texture_count, the texture index saved in the sewing scene, so each
    /// array needs an entry at that index.
    /// </summary>
    public Sprite[] d1_texture;
    public Sprite[] d2_texture; 
    public Sprite[] d3_texture;

    /// <summary>
    /// One flag per accessory. Each is set on the first pick of its kind and cleared in Start.
    /// </summary>
    public bool n_bool;
    public bool b_bool;
    public bool c_bool;
    /// <summary>
    /// Guards the finish so it runs once. It is not reset in Start, so it starts false only because
    /// the component is created anew with each scene load.
    /// </summary>
    bool next_came;

    /// <summary>
    /// The dress object is activated before its lookups because GameObject.Find skips inactive
    /// objects. A shape outside 1 to 3 shows no dress.
    /// </summary>
    private void Awake()
    {
        if (GameManager.Instance.selected_dress_shape == 1)
        {
            dress1.SetActive(true);
            GameObject.Find("dress1").GetComponent<SpriteRenderer>().sprite = d1_middel[GameManager.Instance.selected_dress_color];
            GameObject.Find("t1").GetComponent<SpriteRenderer>().sprite = d1_texture[GameManager.Instance.texture_count];
        }
        if (GameManager.Instance.selected_dress_shape == 2)
        {
            dress2.SetActive(true);
            GameObject.Find("dress2").GetComponent<SpriteRenderer>().sprite = d2_middel[GameManager.Instance.selected_dress_color];
            GameObject.Find("t1").GetComponent<SpriteRenderer>().sprite = d2_texture[GameManager.Instance.texture_count];
        }
        if (GameManager.Instance.selected_dress_shape == 3)
        {
            dress3.SetActive(true);   
            GameObject.Find("dress3").GetComponent<SpriteRenderer>().sprite = d3_middel[GameManager.Instance.selected_dress_color];
            GameObject.Find("t1").GetComponent<SpriteRenderer>().sprite = d3_texture[GameManager.Instance.texture_count];
        }
    }

 
   

    // Start is called before the first frame update
    IEnumerator Start()
    {
        Camera.main.aspect = 1.5f;
     
        // Timeline: the caption slides in at 1 s, leaves upward at 4 s, and the button row slides
        // in at 5 s.
        yield return new WaitForSeconds(1.0f);
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("Position", new Vector3(0.97f, -2.73f, 0), "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
        GameObject.Find("text_sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3.0f);
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("Position",new Vector3(0, 4.71f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));

        // Zeroes the shared counters so this scene's counts do not carry over from earlier scenes.
        GameManager.Instance.dotted_count = 0;
        GameManager.Instance.button_count = 0;

        n_bool = false;
        b_bool = false;
        c_bool = false;

        yield return new WaitForSeconds(1.0f);
        iTween.MoveTo(GameObject.Find("buttons"), iTween.Hash("Position", new Vector3(0, -30, 0), "time", 1.0f,  "islocal", true, "easetype", iTween.EaseType.easeInOutElastic));
        
        
  }

    // Update is called once per frame
    void Update()
    {
    }
  

    /// <summary>
    /// Stops the pressed button's Animator and leaves exactly one of the three panels open.
    /// bag_panal_open and crown_panal_open follow the same pattern.
    /// </summary>
    public void necklus_panal_open()
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameObject.Find("necklus_button").GetComponent<Animator>().enabled = false;
        GameObject.Find("Canvas").transform.Find("necklus_panal").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("crown_panal").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("bag_panal").gameObject.SetActive(false);
    }

    public void bag_panal_open()
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameObject.Find("bag_button").GetComponent<Animator>().enabled = false;
        GameObject.Find("Canvas").transform.Find("necklus_panal").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("crown_panal").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("bag_panal").gameObject.SetActive(true);
    }
    public void crown_panal_open()
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameObject.Find("crown_button").GetComponent<Animator>().enabled = false;
        GameObject.Find("Canvas").transform.Find("necklus_panal").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("crown_panal").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("bag_panal").gameObject.SetActive(false);
    }



    /// <summary>
    /// Picking again swaps the sprite, and the flag stays true. part_thrd plays on every pick.
    /// </summary>
    public void necklus_working(int a)
    {   
        n_bool = true;
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameObject.Find("part_thrd").GetComponent<ParticleSystem>().Play();
        GameObject.Find("h_n1").GetComponent<SpriteRenderer>().sprite = neclus[a];
        GameObject.Find("h_n1").GetComponent<SpriteRenderer>().enabled = true;

        // Once all three flags are true, every further pick also passes this check;
        // next_button_come runs the finish only the first time.
        if(n_bool && b_bool && c_bool)
        {
            StartCoroutine("next_button_come");
        }
        
    }


    /// <summary>
    /// Same as necklus_working, for the bag slot and its b_bool flag.
    /// </summary>
    public void bag_working(int a)
    {
        b_bool = true;
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameObject.Find("part_thrd").GetComponent<ParticleSystem>().Play();
        GameObject.Find("h_bag").GetComponent<SpriteRenderer>().sprite = bags[a];
        GameObject.Find("h_bag").GetComponent<SpriteRenderer>().enabled = true;

        if (n_bool && b_bool && c_bool)
        {
            StartCoroutine("next_button_come");
        }
    }


    /// <summary>
    /// Same as necklus_working, for the crown slot and its c_bool flag.
    /// </summary>
    public void crown_working(int a)
    {
        c_bool = true;
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameObject.Find("part_thrd").GetComponent<ParticleSystem>().Play();
        GameObject.Find("h_crown").GetComponent<SpriteRenderer>().sprite = crown[a];
        GameObject.Find("h_crown").GetComponent<SpriteRenderer>().enabled = true;

        if (n_bool && b_bool && c_bool)
        {
            StartCoroutine("next_button_come");
        }
    }



    /// <summary>
    /// The first call that finds all three flags set marks next_came and starts the delay; later
    /// picks return here at once.
    /// </summary>
    public void next_button_come()
   {

        if (next_came)
        {
            return;
        }
        next_came = true;
        StartCoroutine("wait");

       
   }

   IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("Spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
        // After 1 s, plays both particle effects and bounces the next button to local position
        // (-363, 235).
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", -363f, "y", 235f, "z", 0f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
        GameObject.Find("Scene Comp").GetComponent<AudioSource>().Play();
    }

    public void gotonext()
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        // SceneNumber is a static field, so setting it before the load keeps it in place when
        // LoadingScene starts.
        LoadingScene.SceneNumber = 100;
        SceneManager.LoadScene("LoadingScene");
    }
   
   
}
