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
		// True on every frame Escape is held, not only the first.
		if (Input.GetKey (KeyCode.Escape))
		{
			SceneManager.LoadSceneAsync (goToScene);

		}
	}
}
