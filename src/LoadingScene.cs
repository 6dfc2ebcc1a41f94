using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The behaviour of the scene "LoadingScene": loads the scene whose build index the last scene put
/// in SceneNumber.
/// </summary>
public class LoadingScene : MonoBehaviour
{

	public static int SceneNumber;

	void Start ()
	{
		// 100 ends the game: back to the first scene.
		SceneManager.LoadScene (SceneNumber == 100 ? 0 : SceneNumber);
	}
}
