/*
 * Runs the property market. Start builds a fixed catalogue of fifteen properties and lists each
 * unowned one as a for-sale button. Buying and selling go through one shared popup whose Cancel
 * and action buttons get fresh listeners each time it opens. Both change the shared state in
 * GameControl.game (money, propertyOwned, totalPropertiesOwned) and then call GameControl.Save.
 * Each frame Update sums the upkeep of the owned properties, charges it when in-game time reaches
 * the due time, flags bankruptcy below -3000 and writes a summary to infoTxt.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

[System.Serializable]
public class PropertyControl : MonoBehaviour
{
    /// <summary>
    /// Scene reference read only for its developerMode flag; all other game state is reached
    /// through the static GameControl.game.
    /// </summary>
    [SerializeField] GameControl gamecontrol;

    /// <summary>
    /// Container for owned-property buttons; syncProperty destroys and rebuilds its children.
    /// </summary>
    public GameObject propertyOParent;
    public GameObject propertyFSParent;
    public GameObject fsViewPort;
    /// <summary>
    /// Shared popup: child 0 is the image, child 1 the description, child 2 the Cancel button and
    /// child 3 the action button, whose child 0 text is set to Buy or Sell.
    /// </summary>
    public GameObject propertyDisplay;
    /// <summary>
    /// Child 0 holds the message text, and child 2 is shown only when the player owns enough
    /// properties to sell one.
    /// </summary>
    public GameObject bankcruptDisplay;
    /// <summary>
    /// Shown on bankruptcy and hidden again by sellProperty.
    /// </summary>
    public GameObject blockButtons;

    /// <summary>
    /// Both prefabs need a _Button component, a Text on child 0 and an Image on child 1, which the
    /// code below fills in by index.
    /// </summary>
    [SerializeField] GameObject propertyOPrefab;
    [SerializeField] GameObject propertyFSPrefab;
    [SerializeField] Text infoTxt;

    /// <summary>
    /// Interval added to GameControl.game.timeIG to set the next upkeep due time, in the same units
    /// as timeIG.
    /// </summary>
    public static float upkeepDueTime = 500f;

    public List<Property> allProperty = new List<Property>();
    public List<Property> avalibleProperty = new List<Property>();

    public List<GameObject> avalibleButtons = new List<GameObject>();

    /// <summary>
    /// Both popup buttons are reused for every property, so old handlers must be cleared; otherwise
    /// one click would also run the buy or sell captured for a property shown earlier.
    /// </summary>
    void removeListners()
    {
        //buy
        propertyDisplay.transform.GetChild(3).GetComponent<Button>().onClick.RemoveAllListeners();
        //cancel
        propertyDisplay.transform.GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();

    }

    /// <summary>
    /// Also called by ScreenSwitcher when the player changes screens, so no popup stays open.
    /// </summary>
    public void cancel()
    {
        propertyDisplay.SetActive(false);
        bankcruptDisplay.SetActive(false);
    }

    /// <summary>
    /// Only unowned properties get a button; the property is stored in the button's _Button so
    /// displayBuyInfo can read it back on click.
    /// </summary>
    void putPropertForSale(Property property)
    {
        if (property.owned == false)
        {
            avalibleProperty.Add(property);
            GameObject instant = Instantiate(propertyFSPrefab).gameObject;
            // SetParent keeps the world transform by default, so the next line resets the scale to
            // match the parent canvas.
            instant.transform.SetParent(propertyFSParent.transform);
            instant.transform.localScale = new Vector3(1, 1, 1);
            instant.transform.GetChild(0).GetComponent<Text>().text = property.type + "";
            instant.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(property.sprite);
            instant.GetComponent<_Button>().currentProperty = property;
            avalibleButtons.Add(instant);
        }
    }

    /// <summary>
    /// Checks the ownership limit first, then the money rule unless developer mode is on, then
    /// moves the property from the for-sale list to the owned list, swaps its button and saves.
    /// </summary>
    void buyProperty(GameObject button, Property property)
    {
        removeListners();
        // Buying is allowed while 0, 1 or 2 are owned, so at most three can be held, matching the
        // three cases in syncProperty and Update.
        if (GameControl.game.totalPropertiesOwned <= 2)
        {
            if (gamecontrol.developerMode == false)
            {
                // Money left after the purchase must stay at least 3000: with 10000, a price of
                // 8000 leaves 2000 and is refused, while a price of 3000 leaves 7000 and is
                // allowed.
                if (GameControl.game.money - property.price >= 3000)
                {
                    property.owned = true;
                    GameControl.game.money -= property.price;
                    GameControl.game.propertyOwned.Add(property);

                    avalibleProperty.Remove(property);
                    avalibleButtons.Remove(button);

                    // The for-sale button is removed and an owned button is built in its place
                    // below.
                    Destroy(button);

                    GameObject instant = Instantiate(propertyOPrefab).gameObject;
                    instant.transform.parent = propertyOParent.transform;

                    instant.transform.GetComponent<_Button>().currentProperty = property;

                    instant.transform.localScale = new Vector3(1, 1, 1);

                    instant.transform.GetChild(0).GetComponent<Text>().text = property.type + "";
                    instant.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(property.sprite);
                    GameControl.game.totalPropertiesOwned += 1;

                    GameControl.Save();
                }
                else
                {
                    StartCoroutine(GameControl.alert("You don't have enough money to buy this property.", 5));
                }
            }
            else
            {
                // Same steps as above without the money check, so money can drop below zero here.
                property.owned = true;
                GameControl.game.money -= property.price;
                GameControl.game.propertyOwned.Add(property);

                avalibleProperty.Remove(property);
                avalibleButtons.Remove(button);

                Destroy(button);

                GameObject instant = Instantiate(propertyOPrefab).gameObject;
                // Assigning parent directly keeps the world transform, so the scale is reset as in
                // the normal branch.
                instant.transform.parent = propertyOParent.transform;

                instant.transform.GetComponent<_Button>().currentProperty = property;
                instant.transform.localScale = new Vector3(1, 1, 1);
                instant.transform.GetChild(0).GetComponent<Text>().text = property.type + "";
                instant.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(property.sprite);
                GameControl.game.totalPropertiesOwned += 1;

                GameControl.Save();
            }
        }
        else
        {
            StartCoroutine(GameControl.alert("You can not buy anymore properties.", 6));
        }
    }


    /// <summary>
    /// Refunds 70% of the price, with the 30% cut rounded to the nearest whole number; e.g. a price
    /// of 8000 gives back 8000 - 2400 = 5600.
    /// </summary>
    void sellProperty(GameObject button, Property property)
    {
        GameControl.game.totalPropertiesOwned--;
        property.owned = false;
        GameControl.game.money += property.price - Mathf.RoundToInt((property.price * 0.3f));
        GameControl.game.propertyOwned.Remove(property);
        Destroy(button);
        GameControl.Save();
        // Hiding the blocker lets a bankrupt player keep playing after selling; the bankrupt flag
        // itself is recomputed from money in Update.
        blockButtons.SetActive(false);
    }

    /// <summary>
    /// Fills the popup from the property on the clicked button and wires Cancel and Buy to it.
    /// </summary>
    public void displayBuyInfo(GameObject button)
    {
        removeListners();

        Property property = button.GetComponent<_Button>().currentProperty;

        propertyDisplay.transform.GetChild(1).GetComponent<Text>().text = "Holds " + property.capacity + " cars ,and costs " + property.price + ".";

        // These delegates capture this button and property, which is why the listeners are cleared
        // and re-added on each open.
        propertyDisplay.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(delegate
        {
            cancel();
            removeListners();
        });
        propertyDisplay.transform.GetChild(3).GetComponent<Button>().onClick.AddListener(delegate
        {
            // The purchase runs before the popup closes; a refused purchase still closes it and
            // shows an alert instead.
            buyProperty(button, property);
            cancel();
            removeListners();
        });
        propertyDisplay.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "Buy";

        propertyDisplay.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(property.sprite);
        propertyDisplay.SetActive(true);
    }

    /// <summary>
    /// Same popup as displayBuyInfo but wired to selling; the quoted refund uses the same formula
    /// as sellProperty.
    /// </summary>
    public void displayOwnedInfo(GameObject button)
    {
        removeListners();

        Property property = button.GetComponent<_Button>().currentProperty;
        propertyDisplay.transform.GetChild(1).GetComponent<Text>().text = "Holds " + property.capacity + " cars ,and was bought for " + property.price + " ,if you sell it you will get " + (property.price - Mathf.RoundToInt((property.price * 0.3f))) + ".";

        propertyDisplay.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(delegate
        {
            cancel();
            removeListners();
        });
        propertyDisplay.transform.GetChild(3).GetComponent<Button>().onClick.AddListener(delegate
        {
            sellProperty(button, property);
            cancel();
            removeListners();
        });
        propertyDisplay.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "Sell";

        propertyDisplay.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(property.sprite);
        propertyDisplay.SetActive(true);
    }

    /// <summary>
    /// Rebuilds the owned buttons from the saved list and marks each listed property owned;
    /// propertyOwned needs at least totalPropertiesOwned entries.
    /// </summary>
    public void syncProperty()
    {
        // Destroy takes effect at the end of the frame, so childCount does not shrink during the
        // loop and every index stays valid.
        for (int i = 0; i < propertyOParent.transform.childCount; i++)
        {
            Destroy(propertyOParent.transform.GetChild(i).gameObject);
        }

        // Only counts 0 to 3 have a case; any other count builds no buttons.
        switch (GameControl.game.totalPropertiesOwned)
        {
            case 0:

                break;
            case 1:
                GameControl.game.propertyOwned[0].owned = true;

                GameObject instantOne = Instantiate(propertyOPrefab);
                instantOne.transform.SetParent(propertyOParent.transform);
                instantOne.transform.localScale = new Vector3(1, 1, 1);
                instantOne.GetComponent<_Button>().currentProperty = GameControl.game.propertyOwned[0];


                instantOne.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(GameControl.game.propertyOwned[0].sprite);
                instantOne.transform.GetChild(0).GetComponent<Text>().text = GameControl.game.propertyOwned[0].type + "";

                break;
            // Each case repeats the single-property block once per owned index.
            case 2:
                GameControl.game.propertyOwned[0].owned = true;

                GameObject instantTwo = Instantiate(propertyOPrefab);
                instantTwo.transform.SetParent(propertyOParent.transform);
                instantTwo.transform.localScale = new Vector3(1, 1, 1);
                instantTwo.GetComponent<_Button>().currentProperty = GameControl.game.propertyOwned[0];

                instantTwo.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(GameControl.game.propertyOwned[0].sprite);
                instantTwo.transform.GetChild(0).GetComponent<Text>().text = GameControl.game.propertyOwned[0].type + "";

                GameControl.game.propertyOwned[1].owned = true;

                GameObject instantThree = Instantiate(propertyOPrefab);
                instantThree.transform.SetParent(propertyOParent.transform);
                instantThree.transform.localScale = new Vector3(1, 1, 1);
                instantThree.GetComponent<_Button>().currentProperty = GameControl.game.propertyOwned[1];

                instantThree.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(GameControl.game.propertyOwned[1].sprite);
                instantThree.transform.GetChild(0).GetComponent<Text>().text = GameControl.game.propertyOwned[1].type + "";

                break;
            case 3:
                GameControl.game.propertyOwned[0].owned = true;

                GameObject instantFour = Instantiate(propertyOPrefab);
                instantFour.transform.SetParent(propertyOParent.transform);
                instantFour.transform.localScale = new Vector3(1, 1, 1);
                instantFour.GetComponent<_Button>().currentProperty = GameControl.game.propertyOwned[0];

                instantFour.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(GameControl.game.propertyOwned[0].sprite);
                instantFour.transform.GetChild(0).GetComponent<Text>().text = GameControl.game.propertyOwned[0].type + "";

                GameControl.game.propertyOwned[1].owned = true;

                GameObject instantFive = Instantiate(propertyOPrefab);
                instantFive.transform.SetParent(propertyOParent.transform);
                instantFive.transform.localScale = new Vector3(1, 1, 1);
                instantFive.GetComponent<_Button>().currentProperty = GameControl.game.propertyOwned[1];

                instantFive.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(GameControl.game.propertyOwned[1].sprite);
                instantFive.transform.GetChild(0).GetComponent<Text>().text = GameControl.game.propertyOwned[1].type + "";

                GameControl.game.propertyOwned[2].owned = true;

                GameObject instantSix = Instantiate(propertyOPrefab);
                instantSix.transform.SetParent(propertyOParent.transform);
                instantSix.transform.localScale = new Vector3(1, 1, 1);
                instantSix.GetComponent<_Button>().currentProperty = GameControl.game.propertyOwned[2];

                instantSix.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(GameControl.game.propertyOwned[2].sprite);
                instantSix.transform.GetChild(0).GetComponent<Text>().text = GameControl.game.propertyOwned[2].type + "";

                break;
        }
    }

    private void Start()
    {

        // Arguments are capacity, type, price, sprite resource path and id; here capacity runs 1
        // to 15 and id 0 to 14.
        allProperty.Add(new Property(1, Property.Type.Garage, 3000, "Properties/Property_001", 0));
        allProperty.Add(new Property(2, Property.Type.Garage, 8000, "Properties/Property_002", 1));
        allProperty.Add(new Property(3, Property.Type.Garage, 12000, "Properties/Property_003", 2));
        allProperty.Add(new Property(4, Property.Type.Garage, 17000, "Properties/Property_004", 3));
        allProperty.Add(new Property(5, Property.Type.Garage, 25000, "Properties/Property_005", 4));
        allProperty.Add(new Property(6, Property.Type.Warehouse, 35000, "Properties/Property_006", 5));
        allProperty.Add(new Property(7, Property.Type.Warehouse, 50000, "Properties/Property_007", 6));
        allProperty.Add(new Property(8, Property.Type.Warehouse, 65000, "Properties/Property_008", 7));
        allProperty.Add(new Property(9, Property.Type.Warehouse, 80000, "Properties/Property_009", 8));
        allProperty.Add(new Property(10, Property.Type.Warehouse, 100000, "Properties/Property_010", 9));
        allProperty.Add(new Property(11, Property.Type.Warehouse, 120000, "Properties/Property_011", 10));
        allProperty.Add(new Property(12, Property.Type.Warehouse, 140000, "Properties/Property_012", 11));
        allProperty.Add(new Property(13, Property.Type.Warehouse, 160000, "Properties/Property_013", 12));
        allProperty.Add(new Property(14, Property.Type.Warehouse, 180000, "Properties/Property_014", 13));
        allProperty.Add(new Property(15, Property.Type.Warehouse, 200000, "Properties/Property_015", 14));


        // A property that the loaded save holds is owned, so it is not offered again.
        for (int i = 0; i < allProperty.Count; i++)
        {
            // Matching is by id, so a saved Property counts as owned even when it is a different
            // object from this catalogue entry.
            allProperty[i].owned = GameControl.game.propertyOwned.Exists(p => p.id == allProperty[i].id);
            putPropertForSale(allProperty[i]);
        }
    }

    /// <summary>
    /// Runs every frame, so the upkeep total and the summary text always reflect the current owned
    /// list.
    /// </summary>
    private void Update()
    {
        int totalUpkeep = 0;

        // Covers up to three owned properties, matching the limit in buyProperty.
        switch (GameControl.game.totalPropertiesOwned)
        {
            case 0:
                totalUpkeep = 0;
                break;
            case 1:
                totalUpkeep = GameControl.game.propertyOwned[0].upkeep;
                break;
            case 2:
                totalUpkeep = GameControl.game.propertyOwned[0].upkeep + GameControl.game.propertyOwned[1].upkeep;
                break;
            case 3:
                totalUpkeep = GameControl.game.propertyOwned[0].upkeep + GameControl.game.propertyOwned[1].upkeep + GameControl.game.propertyOwned[2].upkeep;
                break;
        }

        // Upkeep is charged once each time in-game time reaches the stored due time.
        if (GameControl.game.timeIG >= GameControl.game.timeTillUpkeep)
        {
            GameControl.game.money -= totalUpkeep;

            // Bankruptcy starts only below -3000; exactly -3000 is not bankrupt.
            if (GameControl.game.money < -3000)
            {
                GameControl.game.bankcrupt = true;
                // With two or more properties, child 2 is shown so the player can sell one;
                // otherwise only restarting is offered.
                if (GameControl.game.totalPropertiesOwned >= 2)
                {
                    bankcruptDisplay.transform.GetChild(2).gameObject.SetActive(true);
                    bankcruptDisplay.transform.GetChild(0).GetComponent<Text>().text = "You are out of money! \n You were not able to pay your upkeep :( \n" +
                    "You can Sell one of your Properties or Restart";

                }
                else
                {
                    bankcruptDisplay.transform.GetChild(2).gameObject.SetActive(false);

                    bankcruptDisplay.transform.GetChild(0).GetComponent<Text>().text = "You are out of money! \n You were not able to pay your upkeep :( \n" +
                   " You have to Restart :(";
                }
                bankcruptDisplay.SetActive(true);
                blockButtons.SetActive(true);
            }

            // The flag is still set from the end of the previous frame, so the panel is shown
            // again at each due time while money stays below -3000.
            if (GameControl.game.bankcrupt == true)
            {
                if (GameControl.game.totalPropertiesOwned >= 2)
                {
                    bankcruptDisplay.transform.GetChild(2).gameObject.SetActive(true);
                    bankcruptDisplay.transform.GetChild(0).GetComponent<Text>().text = "You are out of money! \n You were not able to pay your upkeep :( \nYou can Sell one of your Properties or Restart";

                }
                else
                {
                    bankcruptDisplay.transform.GetChild(2).gameObject.SetActive(false);
                    bankcruptDisplay.transform.GetChild(0).GetComponent<Text>().text = "You are out of money! \n You were not able to pay your upkeep :( \n" + " You have to Restart :(";
                }

                bankcruptDisplay.SetActive(true);
                blockButtons.SetActive(true);
            }

            // The next due time counts from the current time, so a late check does not shift later
            // charges: at timeIG 1203 with an interval of 500, the next charge is due at 1703.
            GameControl.game.timeTillUpkeep = GameControl.game.timeIG + upkeepDueTime;
        }

        // Recomputed every frame from money alone, so a sale that lifts money to -3000 or more
        // clears the flag.
        if (GameControl.game.money < -3000)
        {
            GameControl.game.bankcrupt = true;
        }
        else
        {
            GameControl.game.bankcrupt = false;
        }

        // The time shown is timeTillUpkeep - timeIG rounded, e.g. due 1703 at time 1650.4 shows 53
        // s.
        infoTxt.text =
            "Total Capacity: " + GameControl.game.maxCars +
            "\nTotal Empty Car Spaces: " + (GameControl.game.maxCars - GameControl.game.totalCarsOwned) +
            "\nTime Till Upkeep Due: " + Mathf.RoundToInt(-(GameControl.game.timeIG - GameControl.game.timeTillUpkeep)) + " s" +
            "\nTotal Upkeep: " + totalUpkeep;
    }
}
/// <summary>
/// Plain data for one property; Serializable so Unity can serialize it, including in the public
/// lists above.
/// </summary>
[System.Serializable]
public class Property
{
    public int capacity;
    /// <summary>
    /// Its value is shown on the buttons through string concatenation, so the enum name is the
    /// visible label.
    /// </summary>
    public enum Type { Garage, Warehouse, garage };
    public Type type;
    public int price;
    public int upkeep;
    public string sprite;
    public int id;
    /// <summary>
    /// Set by buyProperty, sellProperty, Start and syncProperty; putPropertForSale lists only
    /// properties where it is false.
    /// </summary>
    public bool owned = false;

    public Property(int _capicity, Type _type, int _price, string _sprite, int _id)
    {
        capacity = _capicity;
        type = _type;
        price = _price;
        // Integer division makes upkeep a twentieth of the price, rounded down: 3000 gives 150 and
        // 17000 gives 850.
        upkeep = (price / 2) / 10;

        sprite = _sprite;
        id = _id;
    }
}
