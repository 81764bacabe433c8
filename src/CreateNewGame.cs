/*
 * Drives the new-game setup screen. Start replaces the shared GameControl.game with a fresh Game.
 * UI callbacks copy a chosen palette entry into the primary, secondary or background channels, and
 * copy the two text fields into the store name and username. Each frame, Update shows the start
 * button only once both names are typed and all three colours are picked, then writes the whole
 * game to the save file through GameControl.Save.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateNewGame : MonoBehaviour
{


	/// <summary>
	/// Update shows or hides this button; if it is left unassigned, Update skips the check but
	/// still saves.
	/// </summary>
	[SerializeField]
	private Button startBtn;
	/// <summary>
	/// Source of the store name; input2 below is the source of the username.
	/// </summary>
	[SerializeField]
	private InputField input;
	[SerializeField]
	private InputField input2;

	/// <summary>
	/// Maps a palette number from 1 to 10 onto the primary red, green and blue channels; any other
	/// number matches no case and leaves the channels as they were. Each cast makes the division
	/// floating-point, so 26 / 255 gives about 0.102 rather than integer 0, keeping every channel
	/// in the 0 to 1 range that Color expects.
	/// </summary>
	public void setPrimary(int colourNum)
	{

		switch (colourNum)
		{

			case 1:
				GameControl.game.pR = ((float)26 / 255);
				GameControl.game.pG = ((float)188 / 255);
				GameControl.game.pB = ((float)156 / 255);
				break;
			case 2:
				GameControl.game.pR = ((float)46 / 255);
				GameControl.game.pG = ((float)204 / 255);
				GameControl.game.pB = ((float)113 / 255);
				break;
			case 3:
				GameControl.game.pR = ((float)52 / 255);
				GameControl.game.pG = ((float)152 / 255);
				GameControl.game.pB = ((float)219 / 255);
				break;
			case 4:
				GameControl.game.pR = ((float)142 / 255);
				GameControl.game.pG = ((float)68 / 255);
				GameControl.game.pB = ((float)173 / 255);
				break;
			case 5:
				GameControl.game.pR = ((float)52 / 255);
				GameControl.game.pG = ((float)73 / 255);
				GameControl.game.pB = ((float)94 / 255);
				break;
			case 6:
				GameControl.game.pR = ((float)149 / 255);
				GameControl.game.pG = ((float)165 / 255);
				GameControl.game.pB = ((float)166 / 255);
				break;
			case 7:
				GameControl.game.pR = ((float)236 / 255);
				GameControl.game.pG = ((float)240 / 255);
				GameControl.game.pB = ((float)241 / 255);
				break;
			case 8:
				GameControl.game.pR = ((float)231 / 255);
				GameControl.game.pG = ((float)76 / 255);
				GameControl.game.pB = ((float)60 / 255);
				break;
			case 9:
				GameControl.game.pR = ((float)230 / 255);
				GameControl.game.pG = ((float)126 / 255);
				GameControl.game.pB = ((float)34 / 255);
				break;
			case 10:
				GameControl.game.pR = ((float)241 / 255);
				GameControl.game.pG = ((float)196 / 255);
				GameControl.game.pB = ((float)15 / 255);
				break;

		}

	}

	/// <summary>
	/// Uses the same ten entries as setPrimary and setBackground, so one palette number gives the
	/// same colour in all three slots.
	/// </summary>
	public void setSecondary(int colourNum)
	{

		switch (colourNum)
		{

			case 1:
				GameControl.game.sR = ((float)26 / 255);
				GameControl.game.sG = ((float)188 / 255);
				GameControl.game.sB = ((float)156 / 255);
				break;
			case 2:
				GameControl.game.sR = ((float)46 / 255);
				GameControl.game.sG = ((float)204 / 255);
				GameControl.game.sB = ((float)113 / 255);
				break;
			case 3:
				GameControl.game.sR = ((float)52 / 255);
				GameControl.game.sG = ((float)152 / 255);
				GameControl.game.sB = ((float)219 / 255);
				break;
			case 4:
				GameControl.game.sR = ((float)142 / 255);
				GameControl.game.sG = ((float)68 / 255);
				GameControl.game.sB = ((float)173 / 255);
				break;
			case 5:
				GameControl.game.sR = ((float)52 / 255);
				GameControl.game.sG = ((float)73 / 255);
				GameControl.game.sB = ((float)94 / 255);
				break;
			case 6:
				GameControl.game.sR = ((float)149 / 255);
				GameControl.game.sG = ((float)165 / 255);
				GameControl.game.sB = ((float)166 / 255);
				break;
			case 7:
				GameControl.game.sR = ((float)236 / 255);
				GameControl.game.sG = ((float)240 / 255);
				GameControl.game.sB = ((float)241 / 255);
				break;
			case 8:
				GameControl.game.sR = ((float)231 / 255);
				GameControl.game.sG = ((float)76 / 255);
				GameControl.game.sB = ((float)60 / 255);
				break;
			case 9:
				GameControl.game.sR = ((float)230 / 255);
				GameControl.game.sG = ((float)126 / 255);
				GameControl.game.sB = ((float)34 / 255);
				break;
			case 10:
				GameControl.game.sR = ((float)241 / 255);
				GameControl.game.sG = ((float)196 / 255);
				GameControl.game.sB = ((float)15 / 255);
				break;

		}

	}

	/// <summary>
	/// Background version of the same palette; GameControl applies these channels to its background
	/// image.
	/// </summary>
	public void setBackground(int colourNum)
	{

		switch (colourNum)
		{

			case 1:
				GameControl.game.bR = ((float)26 / 255);
				GameControl.game.bG = ((float)188 / 255);
				GameControl.game.bB = ((float)156 / 255);
				break;
			case 2:
				GameControl.game.bR = ((float)46 / 255);
				GameControl.game.bG = ((float)204 / 255);
				GameControl.game.bB = ((float)113 / 255);
				break;
			case 3:
				GameControl.game.bR = ((float)52 / 255);
				GameControl.game.bG = ((float)152 / 255);
				GameControl.game.bB = ((float)219 / 255);
				break;
			case 4:
				GameControl.game.bR = ((float)142 / 255);
				GameControl.game.bG = ((float)68 / 255);
				GameControl.game.bB = ((float)173 / 255);
				break;
			case 5:
				GameControl.game.bR = ((float)52 / 255);
				GameControl.game.bG = ((float)73 / 255);
				GameControl.game.bB = ((float)94 / 255);
				break;
			case 6:
				GameControl.game.bR = ((float)149 / 255);
				GameControl.game.bG = ((float)165 / 255);
				GameControl.game.bB = ((float)166 / 255);
				break;
			case 7:
				GameControl.game.bR = ((float)236 / 255);
				GameControl.game.bG = ((float)240 / 255);
				GameControl.game.bB = ((float)241 / 255);
				break;
			case 8:
				GameControl.game.bR = ((float)231 / 255);
				GameControl.game.bG = ((float)76 / 255);
				GameControl.game.bB = ((float)60 / 255);
				break;
			case 9:
				GameControl.game.bR = ((float)230 / 255);
				GameControl.game.bG = ((float)126 / 255);
				GameControl.game.bB = ((float)34 / 255);
				break;
			case 10:
				GameControl.game.bR = ((float)241 / 255);
				GameControl.game.bG = ((float)196 / 255);
				GameControl.game.bB = ((float)15 / 255);
				break;

		}

	}

	/// <summary>
	/// Copies whatever is in the field, including an empty string; Update keeps the start button
	/// hidden while it is empty.
	/// </summary>
	public void setStoreName()
	{

		GameControl.game.storeName = input.text;

	}

	public void setUsername()
	{

		GameControl.game.username = input2.text;

	}

	/// <summary>
	/// Runs once when the scene starts and discards any game held in memory, so every choice starts
	/// from the Game constructor's zero channels and 20000 money. timeIG is 0 at this point, so
	/// timeTillUpkeep ends up equal to PropertyControl.upkeepDueTime.
	/// </summary>
	void Start()
	{

		GameControl.game = new Game();
		GameControl.game.timeTillUpkeep = PropertyControl.upkeepDueTime + GameControl.game.timeIG;

	}

	void Update()
	{

		if (startBtn != null)
		{

			// A blue channel of 0 means that colour was never chosen: the constructor sets every
			// channel to 0 and every palette entry has a non-zero blue. For example, picking
			// primary entry 1 sets pB to 156/255 and passes this test.
			if (input.text == string.Empty || input2.text == string.Empty || GameControl.game.bB == 0 || GameControl.game.sB == 0 || GameControl.game.pB == 0)
			{

				startBtn.gameObject.SetActive(false);

			}
			else
			{

				startBtn.gameObject.SetActive(true);

			}

		}

		// Because this saves every frame, the save file exists once this scene has run one Update;
		// that is the file MainMenu checks to choose between its load and new buttons.
		GameControl.Save();

	}

}
