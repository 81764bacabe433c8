/*
 * Holds the whole game state in the serializable Game class, kept in the static GameControl.game
 * that other scripts read and replace, and stores it as one binary file in
 * Application.persistentDataPath. On Start, GameControl finds the alert panel, loads any save,
 * links CarControl's static car lists to the loaded ones, and tints the UI with the saved colours.
 * Each frame it recounts cars, advances in-game time, recomputes car capacity from owned
 * properties and sets the music mute; it saves again on quit.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// BinaryFormatter writes and reads this as one object graph, so it and the Property and Car types
/// in its lists need the Serializable attribute.
/// </summary>
[System.Serializable]
public class Game
{

	public string username;
	public string storeName;

	[Header("Colours")]

			[Tooltip("Primary Colours")]
	public float pR;
	public float pG, pB;
	[Tooltip("Secondary Colours")]
	public float sR, sG, sB;
	[Tooltip("Background Colours")]
	public float bR, bG, bB;

	[Space(10)]
	public int money;
	public int totalCarsOwned, totalPropertiesOwned;
	public float timeIG, timeTillUpkeep;
	public bool bankcrupt;
	public bool music;
	public bool tutorial;
	public int maxCars;

	public List<Property> propertyOwned = new List<Property>();
	/// <summary>
	/// Field initializers run before the constructor body, and the constructor replaces both car
	/// lists with new empty ones, so a new Game does not share CarControl's lists until Load
	/// assigns them.
	/// </summary>
	public List<Car> carsOwned = CarControl.owned;
	public List<Car> carsSelling = CarControl.selling;

	/// <summary>
	/// A blank game: empty names, every colour channel 0 (which CreateNewGame treats as not yet
	/// chosen), 20000 money, music and tutorial on.
	/// </summary>
	public Game()
	{

		username = string.Empty;
		storeName = string.Empty;
		pR = 0;
		pG = 0;
		pB = 0;
		sR = 0;
		sG = 0;
		sB = 0;
		bR = 0;
		bG = 0;
		bB = 0;
		money = 20000;
		totalCarsOwned = 0;
		totalPropertiesOwned = 0;
		timeIG = 0;
		timeTillUpkeep = 0;
		music = true;
		propertyOwned = new List<Property>();
		carsOwned = new List<Car>();
		carsSelling = new List<Car>();
		tutorial = true;

	}

}

public class GameControl : MonoBehaviour
{

	public Text storeNametxt;
	public Text moneyTxt;
	public Text totalStockTxt;
	public Text usernameTxt;
	public Image backgroundImg;
	public Image barImg;
	public Image storeNameImg;
	public Image storeInfoImg;
	public Image mainImg;
	public Image buyDisplayImg;
	public Image ownedCarDisplayImg;
	public Image ownedCarSellDisplayImg;
	public Image sellingCarDisplayImg;
	public Image ownedParentImg;
	public Image sellingParentImg;

	[SerializeField]
	private static GameObject alertGO;
	[SerializeField]
	private Sprite button;

	public List<Image> buttons = new List<Image>();
	public GameObject canvas;

	public CarControl carControl;
	public PropertyControl propertyControl;
	public SettingsControl settingsControl;

	/// <summary>
	/// Shared by every script; CreateNewGame and Load both replace the object, so a reference kept
	/// elsewhere can go stale.
	/// </summary>
	public static Game game = new Game();

	public bool developerMode;

	void Start()
	{

		// The alert panel is found by position as the canvas's 17th child, so reordering the
		// canvas children changes which object alert uses.
		alertGO = canvas.transform.GetChild(16).gameObject;
		// Load runs before the tinting below, so the colours come from the save when one exists.
		Load();
		Ads.showBanner();

		storeNametxt.text = game.storeName;
		usernameTxt.text = game.username;

		backgroundImg.color = new Color(game.bR, game.bG, game.bB);
		barImg.color = new Color(game.sR, game.sG, game.sB);
		storeNameImg.color = new Color(game.sR, game.sG, game.sB);
		storeInfoImg.color = new Color(game.sR, game.sG, game.sB);
		mainImg.color = new Color(game.pR, game.pG, game.pB);
		buyDisplayImg.color = new Color(game.sR, game.sG, game.sB);
		ownedCarDisplayImg.color = new Color(game.sR, game.sG, game.sB);
		ownedCarSellDisplayImg.color = new Color(game.sR, game.sG, game.sB);
		sellingCarDisplayImg.color = new Color(game.sR, game.sG, game.sB);
		carControl.buyDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		carControl.ownedDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		carControl.ownedSellDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		carControl.sellingDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		propertyControl.bankcruptDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		propertyControl.propertyOParent.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		propertyControl.fsViewPort.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		propertyControl.propertyDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.renameCompanyIF.gameObject.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.setNewUsernsmeIF.gameObject.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.deleteSaveBtn.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.renameCompanyBtn.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.setNewUsernameBtn.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.music.transform.GetChild(0).GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);

		for (int x = 0; x < buttons.Count; x++)
		{

			buttons[x].sprite = button;
			buttons[x].color = new Color(game.pR, game.pG, game.pB);

		}

	}

	void Update()
	{

		game.totalCarsOwned = CarControl.owned.Count + CarControl.selling.Count;
		moneyTxt.text = string.Empty + game.money;
		totalStockTxt.text = "Total Cars : " + game.totalCarsOwned;
		// Accumulates real seconds only while this component is updating.
		game.timeIG += Time.deltaTime;

		// Update Capacity 
		switch (game.totalPropertiesOwned)
		{
			// Capacity is the sum of the first totalPropertiesOwned capacities; for example, two
			// properties with 5 and 8 give 13. propertyOwned must hold at least that many entries,
			// and a count above 3 matches no case and keeps the previous value.
			case 0:
				game.maxCars = 0;
				break;
			case 1:
				game.maxCars = game.propertyOwned[0].capacity;
				break;
			case 2:
				game.maxCars = game.propertyOwned[0].capacity + game.propertyOwned[1].capacity;
				break;
			case 3:
				game.maxCars = game.propertyOwned[0].capacity + game.propertyOwned[1].capacity + game.propertyOwned[2].capacity;
				break;
		}

		// The mute is reapplied every frame, so a change to game.music takes effect on the next
		// Update.
		if (game.music)
		{

			gameObject.GetComponent<AudioSource>().mute = false;

		}
		else
		{
			gameObject.GetComponent<AudioSource>().mute = true;
		}

	}

	void OnApplicationQuit()
	{

		Save();

	}

	/// <summary>
	/// As a coroutine, it runs only when started with StartCoroutine, and it needs alertGO, which
	/// is set in GameControl.Start. It writes the message to the panel's first child, shows the
	/// panel, waits duration seconds of scaled time, then hides it; all alerts share one panel, so
	/// an earlier alert can hide a later one early.
	/// </summary>
	public static IEnumerator alert(string message, float duration)
	{

		alertGO.transform.GetChild(0).GetComponent<Text>().text = message;
		alertGO.SetActive(true);
		yield return new WaitForSeconds(duration);
		alertGO.SetActive(false);
		yield break;

	}

	/// <summary>
	/// Overwrites savedGames.dat with everything reachable from game, including its car and
	/// property lists.
	/// </summary>
	public static void Save()
	{

		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + "/savedGames.dat");
		Game data = game;
		bf.Serialize(file, data);
		file.Close();

	}

	public void Load()
	{

		// With no save file, the game already in memory stays and only the UI below is refreshed.
		if (File.Exists(Application.persistentDataPath + "/savedGames.dat"))
		{

			BinaryFormatter bf = new BinaryFormatter();
			using FileStream file = File.Open(Application.persistentDataPath + "/savedGames.dat", FileMode.Open);
			game = (Game)bf.Deserialize(file);
			file.Close();
			// After this, CarControl and game refer to the same list objects, so Update's counts
			// and the next Save see the same cars.
			CarControl.owned = game.carsOwned;
			CarControl.selling = game.carsSelling;
			// Both syncs run after game and the car lists have been replaced, so they see the
			// loaded data.
			carControl.syncCars();
			propertyControl.syncProperty();

		}

		storeNametxt.text = game.storeName;
		usernameTxt.text = game.username;

		backgroundImg.color = new Color(game.bR, game.bG, game.bB);
		barImg.color = new Color(game.sR, game.sG, game.sB);
		storeNameImg.color = new Color(game.sR, game.sG, game.sB);
		storeInfoImg.color = new Color(game.sR, game.sG, game.sB);
		mainImg.color = new Color(game.pR, game.pG, game.pB);
		buyDisplayImg.color = new Color(game.sR, game.sG, game.sB);
		ownedCarDisplayImg.color = new Color(game.sR, game.sG, game.sB);
		ownedCarSellDisplayImg.color = new Color(game.sR, game.sG, game.sB);
		sellingCarDisplayImg.color = new Color(game.sR, game.sG, game.sB);
		carControl.buyDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		carControl.ownedDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		carControl.ownedSellDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		carControl.sellingDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		propertyControl.bankcruptDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		propertyControl.propertyOParent.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		propertyControl.fsViewPort.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		propertyControl.propertyDisplay.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.renameCompanyIF.gameObject.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.setNewUsernsmeIF.gameObject.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.deleteSaveBtn.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.renameCompanyBtn.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.setNewUsernameBtn.GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);
		settingsControl.music.transform.GetChild(0).GetComponent<Image>().color = new Color(game.sR, game.sG, game.sB);

		for (int x = 0; x < buttons.Count; x++)
		{

			buttons[x].sprite = button;
			buttons[x].color = new Color(game.pR, game.pG, game.pB);

		}

	}

}
