using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButton : MonoBehaviour
{

	public string goToScene;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// True only in the first frame Escape is held, so a held key starts one load.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			SceneManager.LoadSceneAsync (goToScene);

		}
	}
}
