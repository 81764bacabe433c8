/*
 * Runs the car market screens. Start fills a catalogue and a pool of seller names, then lists a
 * random batch of copies as for-sale buttons. A car moves from forSale to the static owned list
 * when bought, to the static selling list when listed, and out of selling when sold; each list has
 * a parallel list of UI buttons, and each button's _Button.currentCar links it back to its Car.
 * Detail panels are wired again each time they open, so removeListners must clear the old click
 * handlers first. Update sells listings once in-game time passes their delay, and purchases,
 * cleaning, repairs and listing changes end with GameControl.Save.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class CarControl : MonoBehaviour
{
    /// <summary>
    /// Button prefabs and their container parents for the three lists: for sale, owned and selling.
    /// </summary>
    [SerializeField]
    private GameObject fSButtonPrefab, oButtonPrefab, sButtonPefab, fSButtonParent, oButtonsParent, sButtonsParent;





    /// <summary>
    /// Detail panels. Each is read by child index: 0 is the image, 1 is the text, and the higher
    /// indexes are buttons or the price input field.
    /// </summary>
    public GameObject buyDisplay, ownedDisplay, ownedSellDisplay, sellingDisplay;

    public GameControl gameControl;

    /// <summary>
    /// Static, so it is shared by every CarControl instance and can be reached through the class
    /// name.
    /// </summary>
    public static List<Car> owned = new List<Car>();

    public static List<Car> selling = new List<Car>();

    /// <summary>
    /// Catalogue filled in Start. Listings are copies of these entries, picked at random.
    /// </summary>
    public List<Car> allCars = new List<Car>();

    public List<Car> forSale = new List<Car>();

    /// <summary>
    /// Kept index-for-index in step with forSale. The owned and selling button lists work the same
    /// way with their car lists.
    /// </summary>
    public List<GameObject> forSaleButtons = new List<GameObject>();

    public List<GameObject> ownedButtons = new List<GameObject>();

    public List<GameObject> sellingButtons = new List<GameObject>();

    /// <summary>
    /// Pool of seller names drawn by findOwner. It is filled in Start.
    /// </summary>
    List<string> owners = new List<string>();
   
    /// <summary>
    /// The int overload of Random.Range excludes its upper bound. For lowestPrice 17500 and
    /// highestPrice 20000 the result is 17500 to 19999, and equal bounds return lowestPrice.
    /// </summary>
    private int findPrice(Car car)
    {
        return Random.Range(car.lowestPrice, car.highestPrice);
    }

    private bool checkForCarInFS(Car car)
    {
        bool x = false;
        for (int i = 0; i < forSale.Count; i++)
         {
             if(car == forSale[i])
             {
                 x = true;
                 
             }
             else
             {
                 x = false;
             }
         }
        return x;
    }

    /// <summary>
    /// The listeners capture this button and car, so the Buy button acts on the listing that was
    /// opened. cancel hides every other panel before this one is shown.
    /// </summary>
    public void buyCarDisplay(GameObject button)
    {
        removeListners();
        Car currentCar = button.GetComponent<_Button>().currentCar;
        cancel();
        buyDisplay.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(currentCar.sprite);
        buyDisplay.transform.GetChild(1).transform.GetComponent<Text>().text = currentCar.brand + "\n Car Price: " + currentCar.price + "\n Car Owner: " + currentCar.carOwner + " \n Broken: " + currentCar.broken;
        buyDisplay.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(() => { buyCar(button,currentCar);});
        buyDisplay.transform.GetChild(3).GetComponent<Button>().onClick.AddListener(() => { cancel(); });
        buyDisplay.SetActive(true);
        
    }

   /// <summary>
   /// Finds the car in forSale by reference. Outside developer mode, it checks capacity and lets
   /// money go down to -3000: with 1000 cash, a price of 4000 leaves exactly -3000 and passes,
   /// while 4001 is refused with an alert. Developer mode skips both checks. The loop breaks after
   /// a purchase because forSale has just been changed. Save runs whether or not a car was bought.
   /// </summary>
   private void buyCar(GameObject button,Car car)
    {
        for (int i = 0; i < forSale.Count; i++)
        {
            if(car == forSale[i])
            {
                if (!gameControl.developerMode)
                {
                    if (GameControl.game.totalCarsOwned < GameControl.game.maxCars)
                    {
                        if (GameControl.game.money - car.price >= -3000)
                        {
                            owned.Add(car);
                            forSale.Remove(car);
                            forSaleButtons.Remove(button);
                            GameControl.game.money -= car.price;
                            car.carOwner = GameControl.game.username;

                            Destroy(button);
                            buyDisplay.SetActive(false);
                            // The new owned button goes to the top of the list. SetParent keeps
                            // world scale by default, so localScale is reset to 1.
                            GameObject gO = Instantiate(oButtonPrefab);
                            ownedButtons.Add(gO);
                            gO.transform.SetParent(oButtonsParent.transform);
                            gO.transform.SetAsFirstSibling();
                            gO.transform.localScale = new Vector3(1, 1, 1);

                            gO.GetComponent<_Button>().currentCar = car;

                            gO.name = car.brand + "";
                            gO.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(car.sprite);
                            gO.transform.GetChild(0).GetComponent<Text>().text = car.brand + "";

                            removeListners();
                            break;
                        }
                        else
                        {
                            StartCoroutine(GameControl.alert("You dont have enough money to buy this car", 5));
                        }
                    }
                    else
                    {
                        StartCoroutine(GameControl.alert("You dont have any space for this veichle", 5));
                    }

                }
                else
                {
                    owned.Add(car);
                    forSale.Remove(car);
                    forSaleButtons.Remove(button);
                    GameControl.game.money -= car.price;
                    car.carOwner = GameControl.game.username;
                    Destroy(button);
                    buyDisplay.SetActive(false);
                    GameObject gO = Instantiate(oButtonPrefab);
                    ownedButtons.Add(gO);
                    gO.transform.SetParent(oButtonsParent.transform);
                    gO.transform.SetAsFirstSibling();
                    gO.transform.localScale = new Vector3(1, 1, 1);

                    gO.GetComponent<_Button>().currentCar = car;

                    gO.name = car.brand + "";
                    gO.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(car.sprite);
                    gO.transform.GetChild(0).GetComponent<Text>().text = car.brand + "";
                    removeListners();
                    break;
                }

            }
        }
        GameControl.Save();   
    }

    public void cancel()
    {
        sellingDisplay.SetActive(false);
        ownedDisplay.SetActive(false);
        ownedSellDisplay.SetActive(false);
        buyDisplay.SetActive(false);
    }

    /// <summary>
    /// Clears the old handlers, then binds Sell, Clean, Repair and Cancel to this car. The Repair
    /// label shows repairCost, which is 0 for a car that never broke.
    /// </summary>
    public void ownedCarDisplay(GameObject button)
    {
        removeListners();
        Car currentCar = button.GetComponent<_Button>().currentCar;
        ownedDisplay.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(currentCar.sprite);
        ownedDisplay.transform.GetChild(1).GetComponent<Text>().text = currentCar.brand + "\n Car Origanal Price: " + currentCar.origanalPrice ;
        ownedDisplay.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(() => { ownedCarSellDisplay(button, currentCar); });
        ownedDisplay.transform.GetChild(3).GetComponent<Button>().onClick.AddListener(() => { cleanCar(currentCar); });
        ownedDisplay.transform.GetChild(4).GetComponent<Button>().onClick.AddListener(() => { repair(currentCar); });
        ownedDisplay.transform.GetChild(5).GetComponent<Button>().onClick.AddListener(() => { cancel(); });
        ownedDisplay.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = "Repair \n($" + currentCar.repairCost + ")";
        // cancel() hides every panel before the owned panel is shown. The sell field is pre-filled
        // with the purchase price while it is still hidden, and the price is set to match, since the
        // field's listener is off here.
        cancel();
        ownedSellDisplay.transform.GetChild(2).GetComponent<InputField>().text = string.Empty + currentCar.origanalPrice;
        currentCar.price = currentCar.origanalPrice;
        ownedDisplay.SetActive(true);
    }

    /// <summary>
    /// Before the price is typed, the prompt shows a blank. Each edit of the input field runs
    /// updatePrice, which rewrites the prompt with the typed price. Confirm lists the car at
    /// whatever car.price holds at that moment.
    /// </summary>
    void ownedCarSellDisplay(GameObject button,Car currentCar)
    {
        ownedSellDisplay.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(currentCar.sprite);
        ownedSellDisplay.transform.GetChild(1).GetComponent<Text>().text = "Are Sure you want sell this car for _____ ? \n(Hint: Car Value = " + currentCar.value + " and car was bought for " + currentCar.origanalPrice + ")";
        ownedSellDisplay.transform.GetChild(2).GetComponent<InputField>().onValueChanged.AddListener((string x) => { updatePrice(ownedSellDisplay.transform.GetChild(2).gameObject, currentCar); });
        ownedSellDisplay.transform.GetChild(3).GetComponent<Button>().onClick.AddListener(() => { putCarUpForSelling(button, currentCar); });
        ownedSellDisplay.transform.GetChild(4).GetComponent<Button>().onClick.AddListener(() => { cancel(); });
        ownedSellDisplay.SetActive(true);
    }

    /// <summary>
    /// Cleaning is allowed once per car: it costs 12 and adds 40 to value. Money is not checked, so
    /// it can go negative.
    /// </summary>
    void cleanCar(Car car)
    {
        if (car.dirty == true)
        {
            GameControl.game.money -= 12;
            car.value += 40;
            car.dirty = false;
            GameControl.Save();
        }
        else
        {
            StartCoroutine(GameControl.alert("This car was already cleaned",5));
        }
    }
    /// <summary>
    /// Repair pays repairCost and raises value by 1.8 times that cost. For a repairCost of 500,
    /// value rises by 900; breakCar had removed 750, so the repaired car ends 150 above its
    /// undamaged value.
    /// </summary>
    void repair(Car car)
    {
        if (car.broken == true)
        {
            GameControl.game.money -= car.repairCost;
            car.value += Mathf.RoundToInt(car.repairCost * 1.8f);
            car.broken = false;
            GameControl.Save();
        }
        else
        {
            StartCoroutine(GameControl.alert("This car dosn't need repairing" ,5));
        }
    }
    /// <summary>
    /// There is a 5 listing fee. Save happens after timeToSell is set, so the save holds it.
    /// </summary>
    void putCarUpForSelling(GameObject button ,Car car)
    {
        GameControl.game.money -= 5;
        owned.Remove(car);
        ownedButtons.Remove(button);
        cancel();
        // The selling button is built the same way as an owned button. Its _Button.currentCar is
        // what Update later reads to decide when to sell.
        GameObject sButton = Instantiate(sButtonPefab);
        sellingButtons.Add(sButton);
        selling.Add(car);
        sButton.transform.SetParent(sButtonsParent.transform);
        sButton.transform.SetAsFirstSibling();
        sButton.transform.localScale = new Vector3(1, 1, 1);
        sButton.transform.position = new Vector3(sButton.transform.position.x, sButton.transform.position.y, 0);
        sButton.GetComponent<_Button>().currentCar = car;
        sButton.name = car.brand + "";
        sButton.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(car.sprite);
        sButton.transform.GetChild(0).GetComponent<Text>().text = car.brand + "";
        // The timestamp is in game time (timeIG), not real time. Update sells the car once this
        // plus timeToSell is at or below timeIG.
        car.timeCarWasPutUpForSelling = GameControl.game.timeIG;
        Destroy(button);
        removeListners();

        // vld is how far the asking price sits above the car's value. Because the chain is checked
        // in order, a boundary value such as 100 or 0 takes the earlier branch. The delay is counted
        // afresh for each listing.
        int vld = car.price - car.value;
        car.timeToSell = 0;
        // Overpricing lengthens the wait. For a value of 18000 and a price of 18250, vld is 250
        // and the delay is 300.
        if(vld >= 0 && vld <= 100)
        {
            car.timeToSell += 90;
        }
        else if(vld >= 100 && vld <= 200)
        {
            car.timeToSell += 130;
        }
        else if (vld >= 200 && vld <= 500)
        {
            car.timeToSell += 300;
        }
        else if (vld >= 500 && vld <= 1000)
        {
            car.timeToSell += 600;
        }
        else if (vld >= 1000 && vld <= 1500)
        {
            car.timeToSell += 1000;
        }
        else if (vld >= 1500)
        {
            // An infinite delay means the sum in Update never reaches timeIG, so the car stays
            // listed until it is withdrawn.
            car.timeToSell += Mathf.Infinity;
            StartCoroutine(GameControl.alert("That car will never sell! The price is too high!",6.0f));
        }

        else if (vld <= 0 && vld >= -100)
        {
            car.timeToSell += 70;
        }
        else if (vld <= -100 && vld >= -200)
        {
            car.timeToSell += 60;
        }
        else if (vld <= -200 && vld >= -500)
        {
            car.timeToSell += 50;
        }
        else if (vld <= -500 && vld >= -1000)
        {
            car.timeToSell += 45;
        }
        else if (vld <= -1000 && vld >= -1500)
        {
            car.timeToSell += 35;
        }
        else if (vld <= -1500 && vld >= -2000)
        {
            car.timeToSell += 30;
        }
        else if (vld <= -2001)
        {
            // Every vld below -2000 lands here. Underpricing shortens the wait, down to 25 at the
            // lowest.
            car.timeToSell += 25;
        }
        GameControl.Save();
        // Shows an interstitial only if one is loaded, then requests the next one.
        Ads.showVideoAd();
        Ads.loadVideoAd();
    }
    /// <summary>
    /// Text that int.TryParse rejects (empty, a lone minus sign, letters, or out of int range)
    /// leaves price unchanged. Any parsed value is accepted, including negatives and zero.
    /// </summary>
    void updatePrice(GameObject inputfield, Car car)
    {
        int newPrice;
        if (!int.TryParse(inputfield.GetComponent<InputField>().text, out newPrice))
        {
            return;
        }
        car.price = newPrice;
        ownedSellDisplay.transform.GetChild(1).GetComponent<Text>().text = "Are Sure you want sell this car for " + car.price + " ? \n(Hint: Car Value = " + car.value + " and car was bought for " + car.origanalPrice + ")";
    }

   /// <summary>
   /// Binds Stop Selling and Cancel to this listing. cancel runs after the wiring only to hide the
   /// other panels before this one appears.
   /// </summary>
   public void sellingCarDisplay(GameObject button)
    {
        Car currentCar = button.GetComponent<_Button>().currentCar;
        removeListners();
        sellingDisplay.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(currentCar.sprite);
        sellingDisplay.transform.GetChild(1).transform.GetComponent<Text>().text = currentCar.brand + "\n Car price: " + currentCar.price + "\n Cars origanal price " + currentCar.origanalPrice + " .";
        sellingDisplay.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(() => { stopSellingCar(button,currentCar);});
        sellingDisplay.transform.GetChild(3).GetComponent<Button>().onClick.AddListener(() => { cancel(); });
        cancel();
        sellingDisplay.SetActive(true);
    }

   /// <summary>
   /// This moves the car back into the owned list. Its price and timeToSell stay as they were;
   /// listing it again sets a new timeToSell.
   /// </summary>
   public void stopSellingCar(GameObject button,Car car)
   {
       selling.Remove(car);
       sellingButtons.Remove(button);
       Destroy(button);
       cancel();
       removeListners();
       // The returning car gets a new owned button at the top of the list, built like the one
       // created on purchase.
       GameObject gO = Instantiate(oButtonPrefab);
       owned.Add(car);
       ownedButtons.Add(gO);
       gO.transform.SetParent(oButtonsParent.transform);
       gO.transform.SetAsFirstSibling();
       gO.transform.localScale = new Vector3(1, 1, 1);

       gO.GetComponent<_Button>().currentCar = car;

       gO.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(car.sprite);
       gO.transform.GetChild(0).GetComponent<Text>().text = car.brand + "";
       gO.name = car.brand + "";
       GameControl.Save();
       
   }

    /// <summary>
    /// Clears every listener that the display methods add, including the price field's
    /// onValueChanged. It is called before a panel is rewired and after each action that closes
    /// one.
    /// </summary>
    public void removeListners()
    {
        sellingDisplay.transform.GetChild(3).GetComponent<Button>().onClick.RemoveAllListeners();
        buyDisplay.transform.GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
        ownedDisplay.transform.GetChild(3).GetComponent<Button>().onClick.RemoveAllListeners();
        ownedSellDisplay.transform.GetChild(3).GetComponent<Button>().onClick.RemoveAllListeners();
        sellingDisplay.transform.GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
        buyDisplay.transform.GetChild(3).GetComponent<Button>().onClick.RemoveAllListeners();
        ownedDisplay.transform.GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
        ownedSellDisplay.transform.GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
        ownedSellDisplay.transform.GetChild(2).GetComponent<InputField>().onValueChanged.RemoveAllListeners();
        ownedDisplay.transform.GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
        ownedDisplay.transform.GetChild(5).GetComponent<Button>().onClick.RemoveAllListeners();

    }

    public void putCarForSale(Car _car)
    {
        // Each listing gets its own Car copy, so changes to its price, owner or damage leave the
        // allCars entry untouched.
        Car car = new Car(_car);
        if (!checkForCarInFS(car))
        {
            // origanalPrice records the asking price; breakCar may then lower price and
            // origanalPrice together.
            car.price = findPrice(car);
            car.origanalPrice = car.price;
            car.carOwner = findOwner();
            breakCar(car);
            GameObject gO = Instantiate(fSButtonPrefab);
            forSaleButtons.Add(gO);
            forSale.Add(car);
            gO.transform.SetParent(fSButtonParent.transform);
            gO.transform.SetAsFirstSibling();
            gO.transform.localScale = new Vector3(1, 1, 1);
            // Only z is forced to 0, so the button sits in the canvas plane; x and y come from the
            // parent layout.
            gO.transform.position = new Vector3(gO.transform.position.x, gO.transform.position.y, 0);
            gO.GetComponent<_Button>().currentCar = car;
            gO.name = car.brand + "";
            gO.transform.GetChild(0).transform.GetComponent<Text>().text = car.brand + "";
            gO.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(car.sprite);

        }
        else
        {
            Debug.Log(car.brand + " is already for sale");
        }

    }

  /// <summary>
  /// Credits the listed price and drops the car and its button from the selling lists. Update
  /// depends on this removal for its index handling. No Save is run here.
  /// </summary>
  public void sellCar(GameObject gO)
  {
      sellingDisplay.SetActive(false);
      Car car = gO.GetComponent<_Button>().currentCar;
      GameControl.game.money += car.price;
      selling.Remove(car);
      sellingButtons.Remove(gO);
      Destroy(gO);
      StartCoroutine(GameControl.alert( car.brand + " was sold for " + car.price, 6));
      
  }


    /// <summary>
    /// The index runs from 0 to Count - 1. owners must be non-empty, which Start ensures before the
    /// first listing.
    /// </summary>
    string findOwner()
    {
        return owners[Random.Range(0, owners.Count)];
    }

    void putRandomAmountOfCarsFS()
    {
        // Both the inner and outer Random.Range calls run again on every loop check, so the bound
        // is a fresh draw from 5 to 18 each pass. The first five passes always continue, so a
        // batch holds 5 to 18 cars, and the catalogue is sampled with repeats.
        for(int i = 0; i < Random.Range(Random.Range(5,8), Random.Range(14, 20)); i++)
        {
            putCarForSale(allCars[Random.Range(0, allCars.Count)]);
        }
    }
    /// <summary>
    /// Destroys the for-sale buttons, clears both for-sale lists so they stay in step, then draws a
    /// new batch.
    /// </summary>
    public void refreshBuyScreen()
    {
        cancel();

        for (int i = 0; i < forSaleButtons.Count; i++)
        {
            Destroy(forSaleButtons[i]);
        }
        forSale.Clear();
        forSaleButtons.Clear();
        putRandomAmountOfCarsFS();
    }

    /// <summary>
    /// Rebuilds the owned and selling buttons from the static lists and stamps the player's
    /// username as owner. New buttons are appended in list order rather than put first, as
    /// purchases are.
    /// </summary>
    public void syncCars()
    {
        for (int i = 0; i < oButtonsParent.transform.childCount; i++)
        {
            Destroy(ownedButtons[i]);
        }
        ownedButtons.Clear();
        if (owned.Count != 0)
        {
            for (int i = 0; i < owned.Count; i++)
            {
                owned[i].carOwner = GameControl.game.username;
                GameObject gO = Instantiate(oButtonPrefab);
                gO.transform.SetParent(oButtonsParent.transform);
                gO.transform.localScale = new Vector3(1, 1, 1);
                gO.GetComponent<_Button>().currentCar = owned[i];
                gO.name = owned[i].brand + "";
                gO.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(owned[i].sprite);
                gO.transform.GetChild(0).GetComponent<Text>().text = owned[i].brand + "";
                ownedButtons.Add(gO);
            }
        }

        for (int i = 0; i < sButtonsParent.transform.childCount; i++)
        {
            Destroy(sellingButtons[i]);
        }
        sellingButtons.Clear();
        if (selling.Count != 0)
        {
            for (int i = 0; i < selling.Count; i++)
            {
                selling[i].carOwner = GameControl.game.username;
                GameObject gO = Instantiate(sButtonPefab);
                sellingButtons.Add(gO);
                gO.transform.SetParent(sButtonsParent.transform);
                gO.transform.localScale = new Vector3(1, 1, 1);
                gO.GetComponent<_Button>().currentCar = selling[i];
                gO.name = selling[i].brand + "";
                gO.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(selling[i].sprite);
                gO.transform.GetChild(0).GetComponent<Text>().text = selling[i].brand + "";
            }
        }
    }

    /// <summary>
    /// Random.Range(0,4) gives 0 to 3, so a breakable car breaks one time in four. repairCost falls
    /// in 100 to 1199. For a repairCost of 600, value drops by 900 and price by 1200, and
    /// origanalPrice is reset to the discounted price.
    /// </summary>
    void breakCar(Car car)
    {
        if(car.breakable == true)
        {
            if(Random.Range(0,4) == 1)
            {
                car.broken = true;
                car.repairCost = Random.Range(100, 1200);
                car.value -= Mathf.RoundToInt(car.repairCost * 1.5f);
                car.price -= Mathf.RoundToInt(car.repairCost * 2);
                car.origanalPrice = car.price;

            
            }
        }
    }


    /// <summary>
    /// The name pool and catalogue must be filled before putRandomAmountOfCarsFS, because each
    /// listing draws from both. The Car arguments are highest price, lowest price, value, sprite
    /// path, breakable and id, so the first entry lists for 17500 to 19999 against a value of
    /// 18900.
    /// </summary>
    void Start ()
    {
       


        owners.Add("Conor");
        owners.Add("Peter");
        owners.Add("Eric");
        owners.Add("Victor");
        owners.Add("Dick");
        owners.Add("Michael");
        owners.Add("Blake");
        owners.Add("Lewis");
        owners.Add("Sean");
        owners.Add("Jason");
        owners.Add("Sebastian");
        owners.Add("Nico");
        owners.Add("Ken");
        owners.Add("Matt");
        owners.Add("Daniel");
        owners.Add("Jenson");
        owners.Add("Fernando");
        owners.Add("Pascal");
        owners.Add("Felipe");
        owners.Add("Sergio");
        owners.Add("Max");
        owners.Add("Carlos");

        owners.Add("Elain");
        owners.Add("Kate");
        owners.Add("Jennifer");
        owners.Add("Grace");
        owners.Add("Chloe");
        owners.Add("Anna");
        owners.Add("Megan");
        owners.Add("Molly");
        owners.Add("Karen");
        owners.Add("Victoria");
        owners.Add("Rose");
        owners.Add("Kylie");
        owners.Add("Kim");

  



        allCars.Add(new Car(Car.carBrand.Monde, 20000, 17500, 18900, "Cars/Car_001", true, 1));
        allCars.Add(new Car(Car.carBrand.Monde, 15000, 12300, 13400, "Cars/Car_002", true, 2));
        allCars.Add(new Car(Car.carBrand.Monde, 19600, 17900, 18100, "Cars/Car_003", true, 3));
        allCars.Add(new Car(Car.carBrand.Monde, 12500, 10750, 11900, "Cars/Car_004", true, 4));
        allCars.Add(new Car(Car.carBrand.Monde, 27500, 25000, 26700, "Cars/Car_005", true, 5));
        allCars.Add(new Car(Car.carBrand.Monde, 24000, 22500, 23400, "Cars/Car_006", true, 6));
         allCars.Add(new Car(Car.carBrand.Monde, 26700, 24300, 25600, "Cars/Car_007", true, 7));
        // This is the only catalogue entry that cannot break.
        allCars.Add(new Car(Car.carBrand.Monde, 31500, 28900, 30100, "Cars/Car_008", false, 8));
        allCars.Add(new Car(Car.carBrand.Monde, 33000, 31000, 32500, "Cars/Car_009", true, 9));
        allCars.Add(new Car(Car.carBrand.Monde, 29500, 26600, 28700, "Cars/Car_010", true, 10));

        allCars.Add(new Car(Car.carBrand.Flux,24500, 22800, 13900, "Cars/Car_011",true, 11));
        allCars.Add(new Car(Car.carBrand.Flux, 34500, 32200, 33600, "Cars/Car_012", true, 12));
        allCars.Add(new Car(Car.carBrand.Flux, 37000, 35000, 36500, "Cars/Car_013", true, 13));
        allCars.Add(new Car(Car.carBrand.Flux, 39000, 36000, 38000, "Cars/Car_014", true, 14));
        allCars.Add(new Car(Car.carBrand.Flux, 33000, 31500, 32000, "Cars/Car_015", true, 15));
        allCars.Add(new Car(Car.carBrand.Flux, 40000, 37000, 38600, "Cars/Car_016", true, 16));
        allCars.Add(new Car(Car.carBrand.Flux, 18500, 16700, 17000, "Cars/Car_017", true, 17));

        allCars.Add(new Car(Car.carBrand.Lex, 25000, 23500, 24250, "Cars/Car_018",true, 18));
        allCars.Add(new Car(Car.carBrand.Lex, 7500, 5000, 6450, "Cars/Car_019", true, 19));
        allCars.Add(new Car(Car.carBrand.Lex, 25000, 22000, 24600, "Cars/Car_020", true, 20));


        putRandomAmountOfCarsFS();
        
	}
    /// <summary>
    /// Each frame it shows child 2 of the list's grandparent when that list has no buttons, then
    /// sells every listing whose delay has passed.
    /// </summary>
    void Update()
    {
        if(ownedButtons.Count <= 0)
        {
            oButtonsParent.transform.parent.transform.parent.transform.GetChild(2).gameObject.SetActive(true);
        }
        else
        {
            oButtonsParent.transform.parent.transform.parent.GetChild(2).gameObject.SetActive(false);
        }

        if(sellingButtons.Count <= 0)
        {
            sButtonsParent.transform.parent.transform.parent.transform.GetChild(2).gameObject.SetActive(true);
        }
        else
        {
            sButtonsParent.transform.parent.transform.parent.transform.GetChild(2).gameObject.SetActive(false);
        }
        for(int i = 0; i < sellingButtons.Count; i++)
        {
            Car car = sellingButtons[i].GetComponent<_Button>().currentCar;
            if (car.timeCarWasPutUpForSelling + car.timeToSell <= GameControl.game.timeIG)
            {
                sellCar(sellingButtons[i]);
                // sellCar removed this element, so stepping back keeps the next button from being
                // skipped.
                i--;
            }
        }
    }

    
}
