/*
 * Checks that the loading scene goes on to the scene numbered by SceneNumber, with 100 taking it
 * to scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoadingSceneTest : EngineTest
{
	[Fact]
	public void Loads_the_scene_of_SceneNumber_and_100_the_first_scene ()
	{
		Host.AddScene (0, "first", () => { });
		Host.AddScene (1, "LoadingScene", () => new GameObject ("loading").AddComponent<LoadingScene> ());
		Host.AddScene (4, "cutting", () => { });

		LoadingScene.SceneNumber = 4;
		SceneManager.LoadScene ("LoadingScene");
		Host.Run (0.1f);
		Assert.Equal (4, Host.scene);

		LoadingScene.SceneNumber = 100;
		SceneManager.LoadScene ("LoadingScene");
		Host.Run (0.1f);
		Assert.Equal (0, Host.scene);
	}
}
