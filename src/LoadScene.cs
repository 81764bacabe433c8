/*
 * Shows the loading screen, then loads the scene with the given build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{

	[SerializeField]
	private GameObject loadingScreen;

	public void loadScene(int sceneNum)
	{

		loadingScreen.SetActive(true);
		SceneManager.LoadScene (sceneNum);
	}

}
