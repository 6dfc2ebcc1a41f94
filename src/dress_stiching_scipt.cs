/*
 * Runs the sewing scene for the dress picked earlier. Awake activates one of three dress objects
 * by GameManager.selected_dress_shape (1 to 3) and sets its middle sprite from
 * selected_dress_color. Start plays a caption and then shows the reel button. The player picks a
 * reel, which sets the thread colour, switches the machine on and off, picks a texture that slides
 * the texture machine in, and starts that machine. Update then fades the texture in, and once it
 * is opaque the scene finishes and the next button appears. Every object is looked up by name with
 * GameObject.Find on each call, so these scene object names must stay as they are.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class dress_stiching_scipt : MonoBehaviour
{    
    /// <summary>
    /// Indexed by GameManager.selected_dress_color, so each array needs at least color + 1 entries.
    /// For example, color 2 needs three sprites.
    /// </summary>
    public Sprite[] d1_middel;
    public Sprite[] d2_middel;
    public Sprite[] d3_middel;

    public GameObject dress1;
    public GameObject dress2;
    public GameObject dress3;

    /// <summary>
    /// reals and selected_color are indexed in parallel by the argument of selected_real, so both
    /// need the same length.
    /// </summary>
    public Sprite[] reals;

    public Color[] selected_color;

    public GameObject[] dress1_dots;
    public GameObject[] dress2_dots;
    public GameObject[] dress3_dots;

    /// <summary>
    /// Indexed by the argument of selected_texture. That index is also saved as texture_count,
    /// which dress_up_script reads against its own texture arrays in the next scene.
    /// </summary>
    public Sprite[] d1_texture;
    public Sprite[] d2_texture;
    public Sprite[] d3_texture;


    /// <summary>
    /// Gates the fade in Update. It is set by texture_machine_working and cleared in Start and when
    /// the fade reaches full alpha.
    /// </summary>
    public bool texture_bool;

    /// <summary>
    /// A shape outside 1 to 3 activates no dress and leaves the middle sprite unset. The dress is
    /// activated before the lookup because GameObject.Find returns only active objects, which
    /// matters if "middel" sits under that dress.
    /// </summary>
    private void Awake()
    {
        if (GameManager.Instance.selected_dress_shape == 1)
        {
            dress1.SetActive(true);
            GameObject.Find("middel").GetComponent<SpriteRenderer>().sprite = d1_middel[GameManager.Instance.selected_dress_color];

        }
        if (GameManager.Instance.selected_dress_shape == 2)
        {
            dress2.SetActive(true);
            GameObject.Find("middel").GetComponent<SpriteRenderer>().sprite = d2_middel[GameManager.Instance.selected_dress_color];

        }
        if (GameManager.Instance.selected_dress_shape == 3)
        {
            dress3.SetActive(true);
            GameObject.Find("middel").GetComponent<SpriteRenderer>().sprite = d3_middel[GameManager.Instance.selected_dress_color];

        }

    }



    // Start is called before the first frame update
    IEnumerator Start()
    {
        // Fixes the camera aspect at 3:2 whatever the screen's shape.
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(BannerAdPostion.TOP_LEFT);

        // Timeline: the caption slides in at 1 s, stays for 3 s and slides out at 4 s, and the
        // reel button appears at 5 s. The tweens run alongside the waits and do not add to them.
        yield return new WaitForSeconds(1.0f);
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("Position", new Vector3(0.05f, -2.13f, 0), "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
        GameObject.Find("text_sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3.0f);
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("Position", new Vector3(10f, -2.13f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));

        // These shared GameManager counters are zeroed so counts for this scene start from
        // nothing.
        GameManager.Instance.dotted_count = 0;
        GameManager.Instance.color_dotted_count = 0;

        texture_bool = false;

        yield return new WaitForSeconds(1.0f);
        // The button is reached through the Canvas transform because Transform.Find also finds
        // inactive children, while GameObject.Find would return null for a hidden button.
        GameObject.Find("Canvas").transform.Find("real_button").gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha rises by 0.001 per frame and RGB is forced to white each time. From alpha 0 that
        // takes 1000 frames, about 16.7 s at 60 fps, so the fade's length depends on frame rate.
        if (texture_bool)
        {
            GameObject.Find("t1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("t1").GetComponent<SpriteRenderer>().color.a + .001f);
            // At full alpha it plays the hit effect, stops the machine's animation and sound, and
            // slides t_machine out to x = -9. It clears the flag so this block runs once.
            if (GameObject.Find("t1").GetComponent<SpriteRenderer>().color.a >= 1)
            {
                GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
                GameObject.Find("t_machine").GetComponent<Animator>().enabled = false;
                GameObject.Find("machine_s").GetComponent<AudioSource>().Stop();

                iTween.MoveTo(GameObject.Find("t_machine"), iTween.Hash("Position", new Vector3(-9, 2.39f, 0), "time", 2.0f, "islocal", true, "easetype", "linear"));

                texture_bool = false;

                StartCoroutine("next_button_come");
            }
        }
    }


    /// <summary>
    /// Swaps the reel button for the reel selection panel.
    /// </summary>
    public void real_button_working()
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameObject.Find("Canvas").transform.Find("real_button").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("real_panal").gameObject.SetActive(true);
    }
    /// <summary>
    /// a selects both the reel sprite and the thread colour. It recolours the thread pieces and
    /// every stitch dot, then enables the on button and its indicator, so the machine can be
    /// switched on once a reel is picked.
    /// </summary>
    public void selected_real(int a)
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameObject.Find("real_machine").GetComponent<SpriteRenderer>().sprite = reals[a];
        GameObject.Find("tread").GetComponent<SpriteRenderer>().color = selected_color[a];
        GameObject.Find("thread1").GetComponent<SpriteRenderer>().color = selected_color[a];

        GameObject.Find("m_on").GetComponent<Button>().enabled = true;
        GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = true;
        if (GameManager.Instance.selected_dress_shape == 1)
        {
            // The dot counts per shape are 125, 142 and 121, so shape 1 looks up "dot (0)" through
            // "dot (124)". A name that is missing or inactive makes Find return null and
            // GetComponent throw.
            for (int i = 0; i < 125; i++)
            {
                GameObject.Find("dot (" + i + ")").GetComponent<SpriteRenderer>().color = selected_color[a];

            }
        }
        else if (GameManager.Instance.selected_dress_shape == 2)
        {
            for (int i = 0; i < 142; i++)
            {
                GameObject.Find("dot (" + i + ")").GetComponent<SpriteRenderer>().color = selected_color[a];

            }
        }
        else if (GameManager.Instance.selected_dress_shape == 3)
        {
            for (int i = 0; i < 121; i++)
            {
                GameObject.Find("dot (" + i + ")").GetComponent<SpriteRenderer>().color = selected_color[a];

            }
        }
    }

    /// <summary>
    /// Hides the reel panel so the colour cannot change mid-sewing, swaps on for off, and enables
    /// the animators. The needle and middle colliders are turned on only while the machine runs.
    /// </summary>
    public void machine_on()
    {
        GameObject.Find("sewing machine").GetComponent<AudioSource>().Play();
        GameObject.Find("Canvas").transform.Find("real_panal").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("m_on").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("m_off").gameObject.SetActive(true);

        GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;

        GameObject.Find("real_machine").GetComponent<Animator>().enabled = true;
        GameObject.Find("tread").GetComponent<Animator>().enabled = true;
        GameObject.Find("thread1").GetComponent<Animator>().enabled = true;
        GameObject.Find("needle1").GetComponent<Animator>().enabled = true;
        GameObject.Find("needle1").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("middel").GetComponent<BoxCollider>().enabled = true;

    }

    /// <summary>
    /// Reverses machine_on step for step, except that the reel panel stays hidden.
    /// </summary>
    public void machine_off()
    {
        GameObject.Find("sewing machine").GetComponent<AudioSource>().Stop();

        GameObject.Find("Canvas").transform.Find("m_on").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("m_off").gameObject.SetActive(false);

        GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = true;

        GameObject.Find("real_machine").GetComponent<Animator>().enabled = false;
        GameObject.Find("tread").GetComponent<Animator>().enabled = false;
        GameObject.Find("thread1").GetComponent<Animator>().enabled = false;
        GameObject.Find("needle1").GetComponent<Animator>().enabled = false;
        GameObject.Find("needle1").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("middel").GetComponent<BoxCollider>().enabled = false;

    }

    /// <summary>
    /// Swaps the texture button for the texture selection panel.
    /// </summary>
    public void texture_button_working()
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameObject.Find("Canvas").transform.Find("texture_panal").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("texture_button").gameObject.SetActive(false);
    }

    /// <summary>
    /// Stores a in texture_count for the next scene and hides both machine buttons so sewing cannot
    /// resume. It slides the texture machine in to x = -3.78 and the sewing machine out to x =
    /// 9.01, both over 2 s.
    /// </summary>
    public void selected_texture(int a)
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();

        GameManager.Instance.texture_count = a;

        GameObject.Find("Canvas").transform.Find("texture_panal").gameObject.SetActive(false);
        GameObject.Find("machine_s").GetComponent<AudioSource>().Play();

        // The three branches differ only in which texture array supplies the sprite for t1.
        if (GameManager.Instance.selected_dress_shape == 1)
        {
            GameObject.Find("t1").GetComponent<SpriteRenderer>().sprite = d1_texture[a];

            GameObject.Find("Canvas").transform.Find("m_on").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("m_off").gameObject.SetActive(false);

            iTween.MoveTo(GameObject.Find("t_machine"), iTween.Hash("Position", new Vector3(-3.78f, 2.39f, 0), "time", 2.0f, "islocal", true, "easetype", "linear"));


            iTween.MoveTo(GameObject.Find("siching_machine"), iTween.Hash("Position", new Vector3(9.01f, 0, 0), "time", 2.0f, "islocal", true, "easetype", "linear"));

            StartCoroutine("stop_machine");
        }
        else if (GameManager.Instance.selected_dress_shape == 2)
        {
            GameObject.Find("t1").GetComponent<SpriteRenderer>().sprite = d2_texture[a];
            GameObject.Find("Canvas").transform.Find("m_on").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("m_off").gameObject.SetActive(false);

            iTween.MoveTo(GameObject.Find("t_machine"), iTween.Hash("Position", new Vector3(-3.78f, 2.39f, 0), "time", 2.0f, "islocal", true, "easetype", "linear"));


            iTween.MoveTo(GameObject.Find("siching_machine"), iTween.Hash("Position", new Vector3(9.01f, 0, 0), "time", 2.0f, "islocal", true, "easetype", "linear"));
            StartCoroutine("stop_machine");
        }
        else if (GameManager.Instance.selected_dress_shape == 3)
        {
            GameObject.Find("t1").GetComponent<SpriteRenderer>().sprite = d3_texture[a];
            GameObject.Find("Canvas").transform.Find("m_on").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("m_off").gameObject.SetActive(false);

            iTween.MoveTo(GameObject.Find("t_machine"), iTween.Hash("Position", new Vector3(-3.78f, 2.39f, 0), "time", 2.0f, "islocal", true, "easetype", "linear"));


            iTween.MoveTo(GameObject.Find("siching_machine"), iTween.Hash("Position", new Vector3(9.01f, 0, 0), "time", 2.0f, "islocal", true, "easetype", "linear"));
            StartCoroutine("stop_machine");
        }

    }

    /// <summary>
    /// The 2 s wait matches the 2 s slide tweens, so the sound stops and the start button for the
    /// texture machine appears once both machines have arrived.
    /// </summary>
    IEnumerator stop_machine()
    {
        yield return new WaitForSeconds(2.0f);
        GameObject.Find("machine_s").GetComponent<AudioSource>().Stop();
        GameObject.Find("Canvas").transform.Find("t_on").gameObject.SetActive(true);
        GameObject.Find("indicator1").GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// Setting texture_bool starts the per-frame fade in Update. The start button and its indicator
    /// are hidden so this runs once per texture pick.
    /// </summary>
    public void texture_machine_working()
    {
        texture_bool = true;
        GameObject.Find("machine_s").GetComponent<AudioSource>().Play();
        GameObject.Find("Canvas").transform.Find("t_on").gameObject.SetActive(false);
        GameObject.Find("indicator1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("t_machine").GetComponent<Animator>().enabled = true;

    }

    /// <summary>
    /// Delegates to the wait coroutine, which needs to yield before showing the finish effects.
    /// </summary>
    public void next_button_come()
    {

        StartCoroutine("wait");


    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("Spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
        // After 1 s, plays both particle effects and bounces the next button to local position
        // (316, -99) with an elastic ease.
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 316f, "y", -99f, "z", 0f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
        GameObject.Find("Scene Comp").GetComponent<AudioSource>().Play();
    }

    public void gotonext()
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        // SceneNumber is a static field, so setting it before the load keeps it in place when
        // LoadingScene starts.
        LoadingScene.SceneNumber = 6;
        SceneManager.LoadScene("LoadingScene");
    }
}
