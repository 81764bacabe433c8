// The objects that the game's Unity scenes held, built in code with the scripts' serialized fields and the
// buttons' calls set as the scenes set them, and registered as the build's scenes 0, 1 and 2.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Clearing first lets Register run again without duplicates; a scene's position here is
        // the number LoadScene takes, so Menu is 0, NewGame 1 and Game 2.
        PlayerLoop.scenes.Clear();
        PlayerLoop.scenes.Add(Menu);
        PlayerLoop.scenes.Add(NewGame);
        PlayerLoop.scenes.Add(Game);
    }

    static void Menu()
    {
        // A root object, as Obj leaves it parentless; the loader and menu share it, and each menu
        // button calls load.loadScene with the scene number it leads to.
        GameObject menu = Obj("Menu", null);
        LoadScene load = menu.AddComponent<LoadScene>();
        MainMenu mainMenu = menu.AddComponent<MainMenu>();
        // newBtn and loadBtn receive the buttons' objects, while startBtn in NewGame receives the
        // Button component itself.
        Set(mainMenu, "newBtn", Btn("New", menu, load.loadScene, 1).gameObject);
        Set(mainMenu, "loadBtn", Btn("Load", menu, load.loadScene, 2).gameObject);
        Set(load, "loadingScreen", Loading(menu));
    }

    static void NewGame()
    {
        GameObject root = Obj("NewGame", null);
        LoadScene load = root.AddComponent<LoadScene>();
        CreateNewGame create = root.AddComponent<CreateNewGame>();
        InputField storeName = Field("StoreName", root);
        storeName.onValueChanged.AddPersistentListener(create.setStoreName);
        InputField username = Field("Username", root);
        username.onValueChanged.AddPersistentListener(create.setUsername);
        Set(create, "input", storeName);
        Set(create, "input2", username);
        Colours("Primary", root, create.setPrimary);
        Colours("Secondary", root, create.setSecondary);
        Colours("Background", root, create.setBackground);
        Set(create, "startBtn", Btn("Start", root, load.loadScene, 2));
        Set(load, "loadingScreen", Loading(root));
    }

    static void Game()
    {
        // Ads is a root created before Game, and behaviours are collected in hierarchy order, so
        // its Start runs ahead of the Game object's scripts in the same frame.
        Obj("Ads", null).AddComponent<Ads>();
        GameObject game = Obj("Game", null);
        GameControl control = game.AddComponent<GameControl>();
        SettingsControl settings = game.AddComponent<SettingsControl>();
        LoadScene load = game.AddComponent<LoadScene>();
        game.AddComponent<AudioSource>();
        CarControl cars = game.AddComponent<CarControl>();
        PropertyControl properties = game.AddComponent<PropertyControl>();
        ScreenSwitcher screens = game.AddComponent<ScreenSwitcher>();
        // Public links are assigned directly; private serialized ones, such as gamecontrol and
        // carControl below, go through Set.
        control.carControl = cars;
        control.propertyControl = properties;
        control.settingsControl = settings;
        cars.gameControl = control;
        Set(properties, "gamecontrol", control);
        Set(screens, "carControl", cars);
        // Resources.Load gives null when no UI/Button file exists under the Resources folder, so
        // the field can stay null.
        Set(control, "button", Resources.Load<Sprite>("UI/Button"));

        // Canvas children are created in draw order: background, bar, store panels, main, nav, the
        // four screens, the dialogs, then alert and loading; later ones lie over earlier ones for
        // Covered, and this order gives the indices Find and show use.
        GameObject canvas = Obj("Canvas", null);
        control.canvas = canvas;
        control.backgroundImg = Add<Image>("Background", canvas);
        control.barImg = Add<Image>("Bar", canvas);
        control.storeNameImg = Add<Image>("Store", canvas);
        control.storeNametxt = Add<Text>("Name", control.storeNameImg.gameObject);
        control.usernameTxt = Add<Text>("Username", control.storeNameImg.gameObject);
        control.storeInfoImg = Add<Image>("StoreInfo", canvas);
        control.moneyTxt = Add<Text>("Money", control.storeInfoImg.gameObject);
        control.totalStockTxt = Add<Text>("Stock", control.storeInfoImg.gameObject);
        control.mainImg = Add<Image>("Main", canvas);

        GameObject nav = Obj("Nav", canvas);
        string[] screenNames = { "Buy", "Owned", "Properties", "Settings", "Home" };
        // Numbers pair with names by position, so Settings passes 5 and Home 4; control.buttons
        // keeps the buttons' Images in the names' order.
        int[] screenNums = { 1, 2, 3, 5, 4 };
        for (int i = 0; i < screenNames.Length; i++)
        {
            control.buttons.Add(Btn(screenNames[i], nav, screens.setScreen, screenNums[i]).GetComponent<Image>());
        }
        // Made after the five buttons, blockButtons is Nav's last child, so while it is active
        // Covered refuses all five; it starts hidden.
        properties.blockButtons = Obj("blockButtons", nav, false);

        // Each screen starts hidden and ScreenSwitcher is handed the four screens further down; no
        // screen object is built here for Home.
        GameObject buy = Obj("Buy", canvas, false);
        Btn("Refresh", buy, cars.refreshBuyScreen);
        Set(cars, "fSButtonParent", Obj("List", buy));

        GameObject owned = Obj("Owned", canvas, false);
        // CarList stores each list in cars under the named field and returns the panel image,
        // which GameControl keeps.
        control.ownedParentImg = CarList("OwnedCars", owned, cars, "oButtonsParent");
        control.sellingParentImg = CarList("Selling", owned, cars, "sButtonsParent");

        GameObject property = Obj("Properties", canvas, false);
        properties.propertyOParent = Add<Image>("Owned", property).gameObject;
        properties.fsViewPort = Add<Image>("ForSale", property).gameObject;
        properties.propertyFSParent = Obj("List", properties.fsViewPort);
        Set(properties, "infoTxt", Add<Text>("Info", property));

        GameObject settingsScreen = Obj("Settings", canvas, false);
        settings.renameCompanyIF = Field("StoreName", settingsScreen);
        settings.renameCompanyBtn = Btn("Rename", settingsScreen, settings.renameCompany).gameObject;
        settings.setNewUsernsmeIF = Field("Username", settingsScreen);
        settings.setNewUsernameBtn = Btn("SetUsername", settingsScreen, settings.setNewUsername).gameObject;
        Colours("Primary", settingsScreen, settings.setPrimary);
        Colours("Secondary", settingsScreen, settings.setSecondary);
        Colours("Background", settingsScreen, settings.setBackground);
        settings.music = Add<Toggle>("Music", settingsScreen);
        Add<Image>("Box", settings.music.gameObject);
        settings.music.onValueChanged.AddPersistentListener(settings.updateMusicToggle);
        settings.deleteSaveBtn = Btn("DeleteSave", settingsScreen, settings.deleteSave).gameObject;
        Set(screens, "buyGO", buy);
        Set(screens, "ownedGO", owned);
        Set(screens, "propertyGO", property);
        Set(screens, "settingsGO", settingsScreen);

        // Dialog puts an Image at child 0 and a Text at child 1, so buttons start at child 2: in
        // OwnedDisplay Sell is 2, Clean 3, Repair 4 and Cancel 5, and the extra Text goes under
        // Repair.
        cars.buyDisplay = Dialog("BuyDisplay", canvas, "Buy", "Cancel");
        cars.ownedDisplay = Dialog("OwnedDisplay", canvas, "Sell", "Clean", "Repair", "Cancel");
        Add<Text>("Text", cars.ownedDisplay.transform.GetChild(4).gameObject);
        // SellDisplay gets no buttons from Dialog; Price, Confirm and Cancel follow its Image and
        // Text as children 2, 3 and 4, with no listeners.
        cars.ownedSellDisplay = Dialog("SellDisplay", canvas);
        Field("Price", cars.ownedSellDisplay);
        Btn("Confirm", cars.ownedSellDisplay);
        Btn("Cancel", cars.ownedSellDisplay);
        cars.sellingDisplay = Dialog("SellingDisplay", canvas, "StopSelling", "Cancel");
        control.buyDisplayImg = cars.buyDisplay.GetComponent<Image>();
        control.ownedCarDisplayImg = cars.ownedDisplay.GetComponent<Image>();
        control.ownedCarSellDisplayImg = cars.ownedSellDisplay.GetComponent<Image>();
        control.sellingCarDisplayImg = cars.sellingDisplay.GetComponent<Image>();
        // Here Cancel is child 2 and Action child 3, and the label Text goes under Action.
        properties.propertyDisplay = Dialog("PropertyDisplay", canvas, "Cancel", "Action");
        Add<Text>("Text", properties.propertyDisplay.transform.GetChild(3).gameObject);

        // Built without Dialog, so its children are Text 0, Restart 1 and SellProperty 2;
        // SellProperty passes 3, the number the Properties nav button passes.
        properties.bankcruptDisplay = Obj("BankruptDisplay", canvas, false);
        properties.bankcruptDisplay.AddComponent<Image>();
        Add<Text>("Text", properties.bankcruptDisplay);
        Btn("Restart", properties.bankcruptDisplay, settings.deleteSave);
        Btn("SellProperty", properties.bankcruptDisplay, screens.setScreen, 3);
        Add<Text>("Text", Obj("Alert", canvas, false));
        Set(load, "loadingScreen", Loading(canvas));

        // Prefabs is a hidden root, so its templates get no Start or Update; the templates
        // themselves stay active, and a clone copies that activeSelf.
        GameObject prefabs = Obj("Prefabs", null, false);
        Set(cars, "fSButtonPrefab", Prefab("CarForSale", prefabs, cars.buyCarDisplay));
        Set(cars, "oButtonPrefab", Prefab("CarOwned", prefabs, cars.ownedCarDisplay));
        Set(cars, "sButtonPefab", Prefab("CarSelling", prefabs, cars.sellingCarDisplay));
        Set(properties, "propertyFSPrefab", Prefab("PropertyForSale", prefabs, properties.displayBuyInfo));
        Set(properties, "propertyOPrefab", Prefab("PropertyOwned", prefabs, properties.displayOwnedInfo));
    }

    /// <summary>A panel whose list sits two levels below it, with the 'no cars' label as its child 2.</summary>
    static Image CarList(string name, GameObject parent, CarControl cars, string listField)
    {
        Image panel = Add<Image>(name, parent);
        Add<Text>("Title", panel.gameObject).text = name;
        Set(cars, listField, Obj("List", Obj("View", panel.gameObject)));
        Add<Text>("Empty", panel.gameObject).text = "No cars";
        return panel;
    }

    /// <summary>A hidden dialog with its own Image: child 0 an Image, child 1 a Text, then its buttons.</summary>
    static GameObject Dialog(string name, GameObject parent, params string[] buttons)
    {
        GameObject dialog = Obj(name, parent, false);
        dialog.AddComponent<Image>();
        Add<Image>("Image", dialog);
        Add<Text>("Text", dialog);
        foreach (string button in buttons) Btn(button, dialog);
        return dialog;
    }

    /// <summary>A list button whose click hands its own object, so each clone hands itself.</summary>
    static GameObject Prefab(string name, GameObject parent, UnityAction<GameObject> call)
    {
        Button button = Btn(name, parent);
        button.gameObject.AddComponent<_Button>();
        // The argument is the template's own object; Object.Instantiate remaps references that
        // point inside the original, event arguments included, to the clone's parts, which is how
        // a clone passes itself.
        button.onClick.AddPersistentListener(call, button.gameObject);
        Add<Text>("Text", button.gameObject);
        Add<Image>("Image", button.gameObject);
        return button.gameObject;
    }

    static void Colours(string name, GameObject parent, UnityAction<int> call)
    {
        GameObject row = Obj(name, parent);
        // Ten buttons named 1 to 10, each passing its own number; the name wins in Find, so
        // Primary/3 passes 3 though it is child 2.
        for (int i = 1; i <= 10; i++) Btn(i + "", row, call, i);
    }

    static GameObject Loading(GameObject parent)
    {
        GameObject loading = Obj("Loading", parent, false);
        Add<Text>("Text", loading).text = "Loading...";
        return loading;
    }

    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        // The GameObject constructor puts each new object in the root list; SetParent moves it
        // from there to the end of the parent's children, so creation order is sibling order.
        if (parent != null) go.transform.SetParent(parent.transform);
        // Set before any frame runs, so behaviours on hidden objects are not sent Awake when the
        // scene loads, nor Start while hidden.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static InputField Field(string name, GameObject parent)
    {
        InputField field = Add<InputField>(name, parent);
        field.gameObject.AddComponent<Image>();
        return field;
    }

    static Button Btn(string name, GameObject parent, UnityAction call = null)
    {
        // The Image goes on before the Button on the same object, so each button's Image is
        // reachable by GetComponent, as the nav list needs.
        Button button = Add<Image>(name, parent).gameObject.AddComponent<Button>();
        if (call != null) button.onClick.AddPersistentListener(call);
        return button;
    }

    static Button Btn<T>(string name, GameObject parent, UnityAction<T> call, T argument)
    {
        Button button = Btn(name, parent);
        button.onClick.AddPersistentListener(call, argument);
        return button;
    }

    /// <summary>Sets a serialized field, as the scene file does.</summary>
    static void Set(object target, string field, object value)
    {
        // GetField finds public fields, inherited or not, and private ones declared on the
        // target's own type; an unknown name gives null and SetValue then throws
        // NullReferenceException, and a value of the wrong type throws ArgumentException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
