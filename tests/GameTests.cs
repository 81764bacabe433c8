/*
 * These tests play the game end to end through Program's text commands (click, type, toggle, wait)
 * and read the results back from the objects found by path, from GameControl.game and from
 * CarControl. Each test boots fresh with HOME pointed at a temporary folder of its own, so a save
 * written by one test never reaches another. The helpers build on each other: NewStore fills the
 * new-game form, and BuyProperty, OpenCar, BuyCar, OpenOwned, List and StopSelling each walk one
 * screen path, so most tests chain them before asserting. GameControl.game, CarControl.owned, HOME
 * and Console.Out are all shared process-wide, which is why the assembly turns off parallel test
 * runs.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test opens the game as the start does, with a save folder of its own, and plays it by the start's commands.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets a new, empty temporary folder.
    /// </summary>
    readonly string home = Directory.CreateTempSubdirectory().FullName;

    public GameTests()
    {
        // HOME is set before Program.Boot so that the boot, and every later save and load in this
        // test, already sees this test's folder.
        Environment.SetEnvironmentVariable("HOME", home);
        Program.Boot();
    }

    public void Dispose()
    {
        // The recursive delete also removes any save the test wrote.
        Directory.Delete(home, true);
    }

    static void Do(string command) => Program.Execute(command);
    static GameObject Find(string path) => Program.Find(path);
    static string Text(string path) => Find(path).GetComponent<Text>().text;
    /// <summary>
    /// activeInHierarchy is used so that an object whose parent is hidden also counts as hidden.
    /// </summary>
    static bool Shown(string path) => Find(path).activeInHierarchy;
    static Color Colour(string path) => Find(path).GetComponent<Image>().color;
    static int Money => GameControl.game.money;
    static CarControl Cars => Find("Game").GetComponent<CarControl>();
    /// <summary>
    /// Converts 0 to 255 channels into the 0 to 1 floats that Color holds, so 255 gives 1f and 52
    /// gives about 0.204.
    /// </summary>
    static Color Palette(int r, int g, int b) => new Color(r / 255f, g / 255f, b / 255f);

    /// <summary>
    /// Every field of the form must be filled before Start is shown. The test at 269 shows that
    /// Primary/3 paints Main as Palette(52, 152, 219).
    /// </summary>
    static void NewStore()
    {
        Do("click Menu/New");
        Do("type NewGame/StoreName Test Motors");
        Do("type NewGame/Username tester");
        Do("click NewGame/Primary/3");
        Do("click NewGame/Secondary/5");
        Do("click NewGame/Background/7");
        Do("click NewGame/Start");
    }

    /// <summary>The path of the button in the list that holds the car, null where none does.</summary>
    static string CarButton(string list, Car car)
    {
        // Walks the list's children in order and compares each button's currentCar with ==. It
        // returns "list/i", which the click command takes as a path.
        Transform parent = Find(list).transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).GetComponent<_Button>().currentCar == car) return list + "/" + i;
        }
        return null;
    }

    static void BuyProperty(int index)
    {
        Do("click Canvas/Nav/Properties");
        Do("click Canvas/Properties/ForSale/List/" + index);
        Do("click Canvas/PropertyDisplay/Action");
    }

    /// <summary>Refreshes the market until a car is wanted, and opens its buy dialog.</summary>
    static Car OpenCar(Predicate<Car> wanted)
    {
        // The market is checked before any refresh, so a wanted car already listed is taken at
        // once. After 100 refreshes with no match, the assert fails the test rather than looping
        // forever.
        Do("click Canvas/Nav/Buy");
        Car car;
        for (int i = 0; (car = Cars.forSale.Find(wanted)) == null; i++)
        {
            Assert.True(i < 100);
            Do("click Canvas/Buy/Refresh");
        }
        Do("click " + CarButton("Canvas/Buy/List", car));
        return car;
    }

    static Car BuyCar(Predicate<Car> wanted)
    {
        Car car = OpenCar(wanted);
        Do("click Canvas/BuyDisplay/Buy");
        return car;
    }

    /// <summary>
    /// Money may go down to 3000 below zero (see the test at 504). With 8000 in hand, any car
    /// priced up to 11000 passes.
    /// </summary>
    static bool Affordable(Car car) => car.price <= Money + 3000;

    static void OpenOwned(Car car)
    {
        Do("click Canvas/Nav/Owned");
        Do("click " + CarButton("Canvas/Owned/OwnedCars/View/List", car));
    }

    static void List(Car car, string price)
    {
        OpenOwned(car);
        Do("click Canvas/OwnedDisplay/Sell");
        Do("type Canvas/SellDisplay/Price " + price);
        Do("click Canvas/SellDisplay/Confirm");
    }

    static void StopSelling(Car car)
    {
        Do("click " + CarButton("Canvas/Owned/Selling/View/List", car));
        Do("click Canvas/SellingDisplay/StopSelling");
    }

    static void UpkeepDueNow()
    {
        // Making the due time equal to the current time and letting 0.1 s of frames run lets the
        // game take the upkeep on its next check.
        GameControl.game.timeTillUpkeep = GameControl.game.timeIG;
        Do("wait 0.1");
    }

    [Fact]
    public void MenuOffersNewWithoutASaveAndLoadWithOne()
    {
        Assert.True(Shown("Menu/New"));
        Assert.False(Shown("Menu/Load"));
        Do("click Menu/New");
        Assert.NotNull(Find("NewGame"));

        Program.Boot();
        Assert.False(Shown("Menu/New"));
        Assert.True(Shown("Menu/Load"));
        Do("click Menu/Load");
        Assert.NotNull(Find("Canvas"));
    }

    [Fact]
    public void NewGameOffersStartOnceAllIsSetAndTheGameLoadsThatStore()
    {
        Do("click Menu/New");
        foreach (string step in new[] { "type NewGame/StoreName Test Motors", "type NewGame/Username tester", "click NewGame/Primary/3", "click NewGame/Secondary/5" })
        {
            Do(step);
            Assert.False(Shown("NewGame/Start"));
        }
        Do("click NewGame/Background/7");
        Assert.True(Shown("NewGame/Start"));

        Do("click NewGame/Start");
        Assert.Equal("Test Motors", Text("Canvas/Store/Name"));
        Assert.Equal("tester", Text("Canvas/Store/Username"));
        Assert.Equal("20000", Text("Canvas/StoreInfo/Money"));
        Assert.Equal(Palette(52, 152, 219), Colour("Canvas/Main"));
        Assert.Equal(Palette(52, 73, 94), Colour("Canvas/Bar"));
        Assert.Equal(Palette(236, 240, 241), Colour("Canvas/Background"));
    }

    [Fact]
    public void HudShowsMoneyAndStockTimeRunsAndQuittingSavesForTheNextStart()
    {
        NewStore();
        float start = GameControl.game.timeIG;
        // The physics step is a setting of its own: game time follows the frames, not that step.
        Time.fixedDeltaTime = 0.05f;
        Do("wait 10");
        Time.fixedDeltaTime = 0.02f;
        // The range leaves room for the last frame to run slightly past the ten seconds.
        Assert.InRange(GameControl.game.timeIG - start, 9.9f, 10.2f);
        BuyProperty(0);
        Car car = BuyCar(Affordable);
        int money = Money;
        Assert.Equal(money.ToString(), Text("Canvas/StoreInfo/Money"));
        Assert.Equal("Total Cars : 1", Text("Canvas/StoreInfo/Stock"));
        Do("wait 5");
        float time = GameControl.game.timeIG;

        // Quitting writes the save. Replacing GameControl.game before the reboot proves that the
        // loaded values come from that save and not from memory.
        PlayerLoop.Quit();
        GameControl.game = new Game();
        Program.Boot();
        Do("click Menu/Load");
        Assert.Equal(money.ToString(), Text("Canvas/StoreInfo/Money"));
        Assert.Equal(car.brand.ToString(), Text("Canvas/Owned/OwnedCars/View/List/0/Text"));
        Assert.Equal(car.price, CarControl.owned[0].price);
        // The upper bound leaves up to one second for time that passes between the quit and the
        // load.
        Assert.InRange(GameControl.game.timeIG, time, time + 1);
        Assert.Equal("Garage", Text("Canvas/Properties/Owned/0/Text"));
        Assert.Equal(14, Find("Canvas/Properties/ForSale/List").transform.childCount);
    }

    [Fact]
    public void EachNavigationButtonShowsItsScreenAloneAndClosesTheDialog()
    {
        NewStore();
        string[] screens = { "Buy", "Owned", "Properties", "Settings" };
        // The market dialog is reopened on every pass because each navigation click closes it.
        // Home shows none of the four screens.
        foreach (string button in new[] { "Buy", "Owned", "Properties", "Settings", "Home" })
        {
            Do("click Canvas/Nav/Buy");
            Do("click Canvas/Buy/List/0");
            Assert.True(Shown("Canvas/BuyDisplay"));
            Do("click Canvas/Nav/" + button);
            Assert.False(Shown("Canvas/BuyDisplay"));
            foreach (string screen in screens) Assert.Equal(screen == button, Shown("Canvas/" + screen));
        }
    }

    [Fact]
    public void MarketListsCarsWithOwnerPriceAndButtonAndRefreshReplacesThem()
    {
        NewStore();
        var listed = Cars.forSale.ToArray();
        Assert.InRange(listed.Length, 5, 18);
        Assert.Equal(listed.Length, Find("Canvas/Buy/List").transform.childCount);
        foreach (Car car in listed)
        {
            Assert.False(string.IsNullOrEmpty(car.carOwner));
            // For a broken car, twice its repair cost is added back before the range is checked.
            // The sum must lie from lowestPrice to highestPrice minus one.
            Assert.InRange(car.price + (car.broken ? 2 * car.repairCost : 0), car.lowestPrice, car.highestPrice - 1);
            Assert.NotNull(CarButton("Canvas/Buy/List", car));
        }

        Do("click Canvas/Nav/Buy");
        Do("click Canvas/Buy/Refresh");
        // After a refresh, none of the earlier car objects may still be for sale.
        Assert.DoesNotContain(Cars.forSale, car => Array.IndexOf(listed, car) >= 0);
        Assert.Equal(Cars.forSale.Count, Find("Canvas/Buy/List").transform.childCount);
    }

    [Fact]
    public void BuyingACarMovesItToTheOwnedListAndTakesItsPrice()
    {
        NewStore();
        BuyProperty(0);
        int money = Money;
        Car car = OpenCar(Affordable);
        Assert.Contains("Car Price: " + car.price, Text("Canvas/BuyDisplay/Text"));

        Do("click Canvas/BuyDisplay/Buy");
        Assert.Equal(money - car.price, Money);
        Assert.Null(CarButton("Canvas/Buy/List", car));
        Assert.NotNull(CarButton("Canvas/Owned/OwnedCars/View/List", car));
        Assert.Equal("tester", car.carOwner);
    }

    [Fact]
    public void CleaningAddsValueForTwelveAndRepairCostsTheRepairCost()
    {
        NewStore();
        // The extra money lets BuyCar afford any broken car that the market offers.
        GameControl.game.money = 100000;
        BuyProperty(0);
        Car car = BuyCar(c => c.broken);
        int money = Money, value = car.value;
        OpenOwned(car);
        Assert.Equal("Repair \n($" + car.repairCost + ")", Text("Canvas/OwnedDisplay/Repair/Text"));

        Do("click Canvas/OwnedDisplay/Clean");
        Assert.Equal(value + 40, car.value);
        Assert.Equal(money - 12, Money);
        Do("click Canvas/OwnedDisplay/Repair");
        Assert.Equal(money - 12 - car.repairCost, Money);
        // Repair adds 1.8 times the repair cost, rounded, to the value. A repair cost of 500 adds
        // 900 on top of the 40 from cleaning.
        Assert.Equal(value + 40 + Mathf.RoundToInt(car.repairCost * 1.8f), car.value);
        Assert.False(car.broken);
    }

    [Fact]
    public void ListingACarMovesItToSellingForAFeeAndShowsAnAd()
    {
        NewStore();
        BuyProperty(0);
        Car car = BuyCar(Affordable);
        int money = Money;
        // Console output is captured to catch the ad line. The finally block restores the writer
        // even when listing fails, so later tests still print.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            List(car, (car.value + 50).ToString());
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("[ad] interstitial shown", output.ToString());
        Assert.Equal(money - 5, Money);
        Assert.Equal(car.value + 50, car.price);
        // A margin of +50 falls in the 0 to 100 step, which sets 90 seconds.
        Assert.Equal(90, car.timeToSell);
        Assert.Null(CarButton("Canvas/Owned/OwnedCars/View/List", car));
        Assert.NotNull(CarButton("Canvas/Owned/Selling/View/List", car));
    }

    [Fact]
    public void AListedCarSellsAfterItsTimeAndStopSellingBringsItBack()
    {
        NewStore();
        BuyProperty(0);
        Car car = BuyCar(Affordable);
        // Listing 50 below value gives a margin of -50, which is 70 seconds in the table at 598.
        // After 65 s the car must still be unsold, and by 75 s it must be sold.
        List(car, (car.value - 50).ToString());
        int money = Money;
        Do("wait 65");
        Assert.Equal(money, Money);
        Do("wait 10");
        Assert.Equal(money + car.price, Money);
        Assert.True(Shown("Canvas/Alert"));
        Assert.Equal(car.brand + " was sold for " + car.price, Text("Canvas/Alert/Text"));
        Assert.Null(CarButton("Canvas/Owned/Selling/View/List", car));

        Car other = BuyCar(Affordable);
        // A margin of 1501 never sells, so the car stays listed until StopSelling. Relisting it at
        // margin 0 gives the 90-second step again.
        List(other, (other.value + 1501).ToString());
        StopSelling(other);
        Assert.Null(CarButton("Canvas/Owned/Selling/View/List", other));
        Assert.NotNull(CarButton("Canvas/Owned/OwnedCars/View/List", other));
        Assert.Contains(other, CarControl.owned);
        List(other, other.value.ToString());
        Assert.Equal(90, other.timeToSell);
    }

    [Fact]
    public void BuyingAPropertyAddsItsCapacityAndSellingPaysBackSeventyPercent()
    {
        NewStore();
        BuyProperty(1);
        // The property at index 1 costs 8000 here: 20000 drops to 12000. Selling it returns 70%,
        // 5600, which brings the money to 17600.
        Assert.Equal(12000, Money);
        Assert.Equal("Garage", Text("Canvas/Properties/Owned/0/Text"));
        Assert.StartsWith("Total Capacity: 2\n", Text("Canvas/Properties/Info"));

        Do("click Canvas/Properties/Owned/0");
        Assert.EndsWith("you will get 5600.", Text("Canvas/PropertyDisplay/Text"));
        Do("click Canvas/PropertyDisplay/Action");
        Assert.Equal(17600, Money);
        Assert.Equal(0, Find("Canvas/Properties/Owned").transform.childCount);
        Assert.StartsWith("Total Capacity: 0\n", Text("Canvas/Properties/Info"));
    }

    [Fact]
    public void UpkeepIsTakenWhenDueAndTheInfoCountsDownToTheNext()
    {
        NewStore();
        BuyProperty(0);
        BuyProperty(0);
        int money = Money;
        Assert.EndsWith("Total Upkeep: 550", Text("Canvas/Properties/Info"));
        // The wait stops one second before upkeep is due. The next two seconds cross the due time,
        // and the 550 shown for the two properties is taken.
        Do("wait " + (GameControl.game.timeTillUpkeep - GameControl.game.timeIG - 1));
        Assert.Equal(money, Money);
        Do("wait 2");
        Assert.Equal(money - 550, Money);
        // The pattern accepts a minus sign, so an overdue count still parses instead of failing
        // the match.
        int left = int.Parse(Regex.Match(Text("Canvas/Properties/Info"), @"Time Till Upkeep Due: (-?\d+) s").Groups[1].Value);
        // The next upkeep is expected about 500 s after this one, less the second or so already
        // waited.
        Assert.InRange(left, 497, 500);
    }

    [Fact]
    public void SettingsRenameRepaintMuteAndDeleteTheSave()
    {
        NewStore();
        Do("click Canvas/Nav/Settings");
        Do("type Canvas/Settings/StoreName Better Motors");
        Do("click Canvas/Settings/Rename");
        Do("type Canvas/Settings/Username boss");
        Do("click Canvas/Settings/SetUsername");
        Assert.Equal("Better Motors", Text("Canvas/Store/Name"));
        Assert.Equal("boss", Text("Canvas/Store/Username"));

        Do("click Canvas/Settings/Primary/8");
        Assert.Equal(Palette(231, 76, 60), Colour("Canvas/Main"));
        Assert.Equal(Palette(231, 76, 60), Colour("Canvas/Nav/Buy"));
        // Mute lives on the AudioSource of the Game object, and the Music toggle flips it.
        Assert.False(Find("Game").GetComponent<AudioSource>().mute);
        Do("toggle Canvas/Settings/Music");
        Assert.True(Find("Game").GetComponent<AudioSource>().mute);

        // Deleting the save returns to the new-game form. The reboot and load that follow must
        // show a default store: empty name and 20000.
        Do("click Canvas/Settings/DeleteSave");
        Assert.NotNull(Find("NewGame"));
        Program.Boot();
        Do("click Menu/Load");
        Assert.Equal(string.Empty, Text("Canvas/Store/Name"));
        Assert.Equal("20000", Text("Canvas/StoreInfo/Money"));
    }

    [Fact]
    public void BuyingACarIsRefusedWithoutSpaceAndPastTheFloor()
    {
        NewStore();
        Car car = OpenCar(c => true);
        Do("click Canvas/BuyDisplay/Buy");
        // With no property there is no space for a car, so the buy is refused and the money is
        // unchanged.
        Assert.Equal("You dont have any space for this veichle", Text("Canvas/Alert/Text"));
        Assert.Equal(20000, Money);

        BuyProperty(0);
        // The purchase would leave -3001, one below the floor, and is refused. At 520 the money
        // ends at exactly -3000, which is allowed.
        GameControl.game.money = car.price - 3001;
        OpenCar(c => c == car);
        Do("click Canvas/BuyDisplay/Buy");
        Assert.Equal("You dont have enough money to buy this car", Text("Canvas/Alert/Text"));
        Assert.Contains(car, Cars.forSale);

        GameControl.game.money = car.price - 3000;
        Do("click Canvas/BuyDisplay/Buy");
        Assert.Equal(-3000, Money);
        Assert.Contains(car, CarControl.owned);
    }

    [Fact]
    public void APropertyIsRefusedPastThreeOwnedAndBelowThreeThousandLeft()
    {
        NewStore();
        GameControl.game.money = 100000;
        // The fourth purchase is refused, which caps owned properties at three.
        for (int i = 0; i < 4; i++) BuyProperty(0);
        Assert.Equal("You can not buy anymore properties.", Text("Canvas/Alert/Text"));
        Assert.Equal(3, Find("Canvas/Properties/Owned").transform.childCount);

        Do("click Canvas/Properties/Owned/0");
        Do("click Canvas/PropertyDisplay/Action");
        // The property at index 0 costs 17000 here, so 19999 would leave 2999 and is refused,
        // while 20000 leaves exactly 3000 and is accepted.
        GameControl.game.money = 17000 + 2999;
        BuyProperty(0);
        Assert.Equal("You don't have enough money to buy this property.", Text("Canvas/Alert/Text"));
        Assert.Equal(2, GameControl.game.totalPropertiesOwned);
        GameControl.game.money = 17000 + 3000;
        BuyProperty(0);
        Assert.Equal(3, GameControl.game.totalPropertiesOwned);
    }

    [Fact]
    public void DeveloperModeSkipsTheSpaceAndMoneyChecks()
    {
        NewStore();
        // With developer mode on, the car buy goes through with no property and no money, and
        // index 14 costs 200000 on top of that.
        Find("Game").GetComponent<GameControl>().developerMode = true;
        GameControl.game.money = 0;
        Car car = BuyCar(c => true);
        Assert.Contains(car, CarControl.owned);
        Assert.Equal(-car.price, Money);
        BuyProperty(14);
        Assert.Equal(-car.price - 200000, Money);
        Assert.Equal(1, GameControl.game.totalPropertiesOwned);
    }

    [Fact]
    public void CleaningTwiceAndRepairingASoundCarAreRefused()
    {
        NewStore();
        BuyProperty(0);
        // A sound car is needed so that the Repair refusal comes from the car's state. The money
        // and value are read after the first clean, so the second clean and the repair must change
        // neither.
        Car car = BuyCar(c => !c.broken && Affordable(c));
        OpenOwned(car);
        Do("click Canvas/OwnedDisplay/Clean");
        int money = Money, value = car.value;
        Do("click Canvas/OwnedDisplay/Clean");
        Assert.Equal("This car was already cleaned", Text("Canvas/Alert/Text"));
        Do("click Canvas/OwnedDisplay/Repair");
        Assert.Equal("This car dosn't need repairing", Text("Canvas/Alert/Text"));
        Assert.Equal(money, Money);
        Assert.Equal(value, car.value);
    }

    [Fact]
    public void APriceThatIsNotANumberKeepsThePrice()
    {
        NewStore();
        BuyProperty(0);
        Car car = BuyCar(Affordable);
        OpenOwned(car);
        Do("click Canvas/OwnedDisplay/Sell");
        Do("type Canvas/SellDisplay/Price 12345");
        // Neither a word nor an empty field replaces the last number typed, so 12345 is still the
        // price at confirm.
        Do("type Canvas/SellDisplay/Price cheap");
        Do("type Canvas/SellDisplay/Price");
        Do("click Canvas/SellDisplay/Confirm");
        Assert.Equal(12345, car.price);
    }

    [Fact]
    public void TheMarginSetsTheTimeToSellOnEachSideOfEveryStep()
    {
        NewStore();
        BuyProperty(0);
        Car car = BuyCar(Affordable);
        // Each step edge is tested on both sides. Positive margins up to 100 give 90 s, then 130,
        // 300, 600 and 1000 up to 1500, and above 1500 the car never sells. Negative margins give
        // 70 down to -100, then 60, 50, 45, 35, 30 and 25 below -2000. The last entry leaves the
        // never-sell alert shown for the check at 610.
        var steps = new (int margin, float time)[]
        {
            (0, 90), (100, 90), (101, 130), (200, 130), (201, 300), (500, 300), (501, 600), (1000, 600), (1001, 1000), (1500, 1000),
            (-1, 70), (-100, 70), (-101, 60), (-200, 60), (-201, 50), (-500, 50), (-501, 45), (-1000, 45), (-1001, 35), (-1500, 35),
            (-1501, 30), (-2000, 30), (-2001, 25), (1501, float.PositiveInfinity),
        };
        foreach (var (margin, time) in steps)
        {
            List(car, (car.value + margin).ToString());
            Assert.Equal(time, car.timeToSell);
            StopSelling(car);
        }
        Assert.Equal("That car will never sell! The price is too high!", Text("Canvas/Alert/Text"));
    }

    [Fact]
    public void BankruptcyBlocksTheButtonsAndOffersASaleOnlyWithTwoProperties()
    {
        NewStore();
        BuyProperty(0);
        BuyProperty(0);
        // Upkeep for the two properties is 550, so the money drops to -3001, one below the floor,
        // and the store goes bankrupt. With two properties owned, selling one is offered.
        GameControl.game.money = -3000 + 550 - 1;
        UpkeepDueNow();
        Assert.True(Shown("Canvas/BankruptDisplay"));
        Assert.True(Shown("Canvas/BankruptDisplay/SellProperty"));
        Assert.True(Shown("Canvas/Nav/blockButtons"));
        Do("click Canvas/Nav/Buy");
        // While blockButtons is shown, the navigation click opens nothing.
        Assert.False(Shown("Canvas/Buy"));

        Do("click Canvas/BankruptDisplay/SellProperty");
        Do("click Canvas/Properties/Owned/0");
        Do("click Canvas/PropertyDisplay/Action");
        Assert.False(Shown("Canvas/Nav/blockButtons"));
        Assert.False(GameControl.game.bankcrupt);

        // With one property left, the upkeep is 400. From -2600 the money lands on exactly -3000,
        // which is not bankrupt, and one less is bankrupt. With a single property, no sale is
        // offered.
        GameControl.game.money = -3000 + 400;
        UpkeepDueNow();
        Assert.False(Shown("Canvas/BankruptDisplay"));
        GameControl.game.money = -3000 + 400 - 1;
        UpkeepDueNow();
        Assert.True(Shown("Canvas/BankruptDisplay"));
        Assert.False(Shown("Canvas/BankruptDisplay/SellProperty"));
    }

    [Fact]
    public void AnEmptyNameOrUsernameIsIgnored()
    {
        NewStore();
        Do("click Canvas/Nav/Settings");
        // Both fields are left empty, so pressing the buttons must keep the name and username set
        // at the new game.
        Do("click Canvas/Settings/Rename");
        Do("click Canvas/Settings/SetUsername");
        Assert.Equal("Test Motors", Text("Canvas/Store/Name"));
        Assert.Equal("tester", Text("Canvas/Store/Username"));
    }
}
