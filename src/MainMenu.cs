/*
 * Shows the load button if the save file written by GameControl.Save exists, otherwise the
 * new-game button; Update does nothing.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{

	[SerializeField]
	private GameObject loadBtn;
	[SerializeField]
	private GameObject newBtn;

	void Start()
	{

		if (File.Exists(Application.persistentDataPath + "/savedGames.dat"))
		{

			loadBtn.SetActive(true);
			newBtn.SetActive(false);

		}
		else
		{

			loadBtn.SetActive(false);
			newBtn.SetActive(true);

		}

	}

	void Update()
	{



	}

}
