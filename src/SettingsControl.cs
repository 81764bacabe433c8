/*
 * Lets the player change the shared game state from a settings screen: the store name, the
 * username, three colour sets, the music flag, and wiping the save. Every change is written into
 * the static GameControl.game object. The name and colour methods then push the new values onto UI
 * elements, which they reach through a GameControl component on the same GameObject. The three
 * colour setters use the same ten numbered presets, and each stores only its own channels (p, s or
 * b). Each setter then repaints every themed element, so whichever set changed shows at once.
 * deleteSave replaces the game object, saves it and loads another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsControl : MonoBehaviour {

	/// <summary>
	/// References set in the Inspector. The two input fields feed the rename methods. These fields,
	/// the three button objects below and the music toggle are also recoloured by every colour
	/// setter.
	/// </summary>
	public InputField renameCompanyIF;
	public InputField setNewUsernsmeIF;
	public GameObject renameCompanyBtn;
	public GameObject setNewUsernameBtn;
	public GameObject deleteSaveBtn;
	/// <summary>
	/// Mirrors GameControl.game.music: Awake copies the stored flag into it and updateMusicToggle
	/// copies it back. The Image on its first child takes the secondary colour.
	/// </summary>
	public Toggle music;

	/// <summary>
	/// Does nothing; the stored music flag is applied to the toggle in Awake.
	/// </summary>
	public SettingsControl()
	{
		
	}

	/// <summary>
	/// Copies the input field's text into the shared store name and shows it in GameControl's name
	/// label. No save happens here.
	/// </summary>
	public void renameCompany()
	{
		// An empty field leaves the name unchanged. Text made only of spaces is not empty, so it
		// is accepted.
		if(renameCompanyIF.text != string.Empty)
		{
			GameControl.game.storeName = renameCompanyIF.text;
			// GetComponent looks only on this same GameObject. Without a GameControl there, this
			// line throws a NullReferenceException.
			GetComponent<GameControl>().storeNametxt.text = GameControl.game.storeName;
		}
	}
	
	/// <summary>
	/// Works like renameCompany, but for the username: non-empty text is stored in GameControl.game
	/// and copied to the username label.
	/// </summary>
	public void setNewUsername()
	{
		if(setNewUsernsmeIF.text != string.Empty)
		{
			GameControl.game.username = setNewUsernsmeIF.text;
			GetComponent<GameControl>().usernameTxt.text = GameControl.game.username;
		}
	}

	/// <summary>
	/// Stores preset colourNum (1 to 10) as the primary colour. It then repaints the whole theme
	/// from the stored primary, secondary and background channels.
	/// </summary>
	public void setPrimary(int colourNum)
	{
		// There is no default case. A number outside 1 to 10 keeps the old primary colour, but the
		// repaint below still runs.
		switch(colourNum)
		{
			case 1:
				// Each channel is a 0-255 byte value divided by 255, because Unity's Color takes
				// floats from 0 to 1. For example, 26/255 is about 0.102 and 188/255 about 0.737.
				GameControl.game.pR = 26.0f/255.0f;
				GameControl.game.pG = 188.0f/255.0f;
				GameControl.game.pB = 156.0f/255.0f;
				break;
				
			case 2:
				GameControl.game.pR = 46.0f/255.0f;
				GameControl.game.pG = 204.0f/255.0f;
				GameControl.game.pB = 113.0f/255.0f;
				break;
				
			case 3:
				GameControl.game.pR = 52.0f/255.0f;
				GameControl.game.pG = 152.0f/255.0f;
				GameControl.game.pB = 219.0f/255.0f;
				break;
				
			case 4:
				GameControl.game.pR = 142.0f/255.0f;
				GameControl.game.pG = 68.0f/255.0f;
				GameControl.game.pB = 173.0f/255.0f;
				break;
				
			case 5:
				GameControl.game.pR = 52.0f/255.0f;
				GameControl.game.pG = 73.0f/255.0f;
				GameControl.game.pB = 94.0f/255.0f;
				break;
				
			case 6:
				GameControl.game.pR = 149.0f/255.0f;
				GameControl.game.pG = 165.0f/255.0f;
				GameControl.game.pB = 166.0f/255.0f;
				break;
				
			case 7:
				GameControl.game.pR = 236.0f/255.0f;
				GameControl.game.pG = 240.0f/255.0f;
				GameControl.game.pB = 241.0f/255.0f;
				break;
				
			case 8:
				GameControl.game.pR = 231.0f/255.0f;
				GameControl.game.pG = 76.0f/255.0f;
				GameControl.game.pB = 60.0f/255.0f;
				break;
				
			case 9:
				GameControl.game.pR = 230.0f/255.0f;
				GameControl.game.pG = 126.0f/255.0f;
				GameControl.game.pB = 34.0f/255.0f;
				break;
				
			case 10:
				GameControl.game.pR = 241.0f/255.0f;
				GameControl.game.pG = 196.0f/255.0f;
				GameControl.game.pB = 15.0f/255.0f;
				break;
		}

		// update applicaion settings.
		GameControl control = GetComponent<GameControl>();

		// backgroundImg uses the b channels, mainImg and the buttons list use p, and every other
		// panel, field and button painted here uses s.
		control.backgroundImg.color = new Color(GameControl.game.bR, GameControl.game.bG, GameControl.game.bB);

		control.barImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.storeNameImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.storeInfoImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		control.mainImg.color = new Color(GameControl.game.pR, GameControl.game.pG, GameControl.game.pB);

		control.buyDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.ownedCarDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.ownedCarSellDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.sellingCarDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.ownedParentImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.sellingParentImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		// The property panels are reached through GameControl's propertyControl, and each of these
		// objects must carry an Image, or GetComponent returns null and the assignment throws.
		control.propertyControl.propertyOParent.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.propertyControl.fsViewPort.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.propertyControl.propertyDisplay.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.propertyControl.bankcruptDisplay.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		renameCompanyIF.gameObject.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		setNewUsernsmeIF.gameObject.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		deleteSaveBtn.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		renameCompanyBtn.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		setNewUsernameBtn.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		// Tints the first child of the toggle, not the toggle itself. The toggle needs at least
		// one child, and that child needs an Image.
		music.transform.GetChild(0).GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		// Each entry of buttons gets the primary colour. An empty list simply skips this step.
		for(int i = 0; i < control.buttons.Count; i++)
		{
			control.buttons[i].color = new Color(GameControl.game.pR, GameControl.game.pG, GameControl.game.pB);
		}
	}

	/// <summary>
	/// Uses the same presets and repaint as setPrimary, but stores the chosen preset in the
	/// secondary channels sR, sG and sB. Most panels are painted from these channels.
	/// </summary>
	public void setSecondary(int colourNum)
	{
		// A number outside 1 to 10 matches no case, so the secondary colour stays the same, but
		// the full repaint still runs.
		switch(colourNum)
		{
			case 1:
				GameControl.game.sR = 26.0f/255.0f;
				GameControl.game.sG = 188.0f/255.0f;
				GameControl.game.sB = 156.0f/255.0f;
				break;
				
			case 2:
				GameControl.game.sR = 46.0f/255.0f;
				GameControl.game.sG = 204.0f/255.0f;
				GameControl.game.sB = 113.0f/255.0f;
				break;
				
			case 3:
				GameControl.game.sR = 52.0f/255.0f;
				GameControl.game.sG = 152.0f/255.0f;
				GameControl.game.sB = 219.0f/255.0f;
				break;
				
			case 4:
				GameControl.game.sR = 142.0f/255.0f;
				GameControl.game.sG = 68.0f/255.0f;
				GameControl.game.sB = 173.0f/255.0f;
				break;
				
			case 5:
				GameControl.game.sR = 52.0f/255.0f;
				GameControl.game.sG = 73.0f/255.0f;
				GameControl.game.sB = 94.0f/255.0f;
				break;
				
			case 6:
				GameControl.game.sR = 149.0f/255.0f;
				GameControl.game.sG = 165.0f/255.0f;
				GameControl.game.sB = 166.0f/255.0f;
				break;
				
			case 7:
				GameControl.game.sR = 236.0f/255.0f;
				GameControl.game.sG = 240.0f/255.0f;
				GameControl.game.sB = 241.0f/255.0f;
				break;
				
			case 8:
				GameControl.game.sR = 231.0f/255.0f;
				GameControl.game.sG = 76.0f/255.0f;
				GameControl.game.sB = 60.0f/255.0f;
				break;
				
			case 9:
				GameControl.game.sR = 230.0f/255.0f;
				GameControl.game.sG = 126.0f/255.0f;
				GameControl.game.sB = 34.0f/255.0f;
				break;
				
			case 10:
				GameControl.game.sR = 241.0f/255.0f;
				GameControl.game.sG = 196.0f/255.0f;
				GameControl.game.sB = 15.0f/255.0f;
				break;
		}

		// The repaint reads all three stored colour sets, so it also reapplies the unchanged
		// primary and background colours.
		GameControl control = GetComponent<GameControl>();
		
		control.backgroundImg.color = new Color(GameControl.game.bR, GameControl.game.bG, GameControl.game.bB);
		
		control.barImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.storeNameImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.storeInfoImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		
		control.mainImg.color = new Color(GameControl.game.pR, GameControl.game.pG, GameControl.game.pB);
		
		control.buyDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.ownedCarDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.ownedCarSellDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.sellingCarDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.ownedParentImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.sellingParentImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		control.propertyControl.propertyOParent.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.propertyControl.fsViewPort.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.propertyControl.propertyDisplay.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.propertyControl.bankcruptDisplay.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		
		renameCompanyIF.gameObject.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		setNewUsernsmeIF.gameObject.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		
		deleteSaveBtn.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		renameCompanyBtn.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		setNewUsernameBtn.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		music.transform.GetChild(0).GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		for(int i = 0; i < control.buttons.Count; i++)
		{
			control.buttons[i].color = new Color(GameControl.game.pR, GameControl.game.pG, GameControl.game.pB);
		}
	}

	/// <summary>
	/// Uses the same presets and repaint as the other setters, but stores the preset in the
	/// background channels. Of the elements repainted here, only backgroundImg reads them.
	/// </summary>
	public void setBackground(int colourNum)
	{
		// A value outside 1 to 10 leaves the background unchanged before the repaint.
		switch(colourNum)
		{
			case 1:
				GameControl.game.bR = 26.0f/255.0f;
				GameControl.game.bG = 188.0f/255.0f;
				GameControl.game.bB = 156.0f/255.0f;
				break;
				
			case 2:
				GameControl.game.bR = 46.0f/255.0f;
				GameControl.game.bG = 204.0f/255.0f;
				GameControl.game.bB = 113.0f/255.0f;
				break;
				
			case 3:
				GameControl.game.bR = 52.0f/255.0f;
				GameControl.game.bG = 152.0f/255.0f;
				GameControl.game.bB = 219.0f/255.0f;
				break;
				
			case 4:
				GameControl.game.bR = 142.0f/255.0f;
				GameControl.game.bG = 68.0f/255.0f;
				GameControl.game.bB = 173.0f/255.0f;
				break;
				
			case 5:
				GameControl.game.bR = 52.0f/255.0f;
				GameControl.game.bG = 73.0f/255.0f;
				GameControl.game.bB = 94.0f/255.0f;
				break;
				
			case 6:
				GameControl.game.bR = 149.0f/255.0f;
				GameControl.game.bG = 165.0f/255.0f;
				GameControl.game.bB = 166.0f/255.0f;
				break;
				
			case 7:
				GameControl.game.bR = 236.0f/255.0f;
				GameControl.game.bG = 240.0f/255.0f;
				GameControl.game.bB = 241.0f/255.0f;
				break;
				
			case 8:
				GameControl.game.bR = 231.0f/255.0f;
				GameControl.game.bG = 76.0f/255.0f;
				GameControl.game.bB = 60.0f/255.0f;
				break;
				
			case 9:
				GameControl.game.bR = 230.0f/255.0f;
				GameControl.game.bG = 126.0f/255.0f;
				GameControl.game.bB = 34.0f/255.0f;
				break;
				
			case 10:
				GameControl.game.bR = 241.0f/255.0f;
				GameControl.game.bG = 196.0f/255.0f;
				GameControl.game.bB = 15.0f/255.0f;
				break;
		}

		GameControl control = GetComponent<GameControl>();
		
		control.backgroundImg.color = new Color(GameControl.game.bR, GameControl.game.bG, GameControl.game.bB);
		
		control.barImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.storeNameImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.storeInfoImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		
		control.mainImg.color = new Color(GameControl.game.pR, GameControl.game.pG, GameControl.game.pB);
		
		control.buyDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.ownedCarDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.ownedCarSellDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.sellingCarDisplayImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.ownedParentImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.sellingParentImg.color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		control.propertyControl.propertyOParent.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.propertyControl.fsViewPort.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.propertyControl.propertyDisplay.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		control.propertyControl.bankcruptDisplay.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		
		renameCompanyIF.gameObject.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		setNewUsernsmeIF.gameObject.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		
		deleteSaveBtn.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		renameCompanyBtn.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);
		setNewUsernameBtn.GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		music.transform.GetChild(0).GetComponent<Image>().color = new Color(GameControl.game.sR, GameControl.game.sG, GameControl.game.sB);

		for(int i = 0; i < control.buttons.Count; i++)
		{
			control.buttons[i].color = new Color(GameControl.game.pR, GameControl.game.pG, GameControl.game.pB);
		}
	}

	/// <summary>
	/// Replaces the whole shared game state with a fresh Game, writes it out, then asks LoadScene
	/// for scene index 1.
	/// </summary>
	public void deleteSave()
	{
		GameControl.game = new Game();
		// Save runs before the scene change, so the reset state is what gets stored in place of
		// the old one.
		GameControl.Save();

		// Needs a LoadScene component on this same GameObject.
		GetComponent<LoadScene>().loadScene(1);
	}

	/// <summary>
	/// Copies the toggle state into GameControl.game.music. Nothing here plays or stops audio, and
	/// nothing is saved.
	/// </summary>
	public void updateMusicToggle()
	{
		GameControl.game.music = music.isOn;
	}

	/// <summary>
	/// Shows the stored music flag on the toggle when the object wakes, so GameControl.game must
	/// already exist by then. In Unity, setting isOn to a different value also raises the toggle's
	/// onValueChanged event.
	/// </summary>
	void Awake()
	{
		music.isOn = GameControl.game.music;
	}
}
