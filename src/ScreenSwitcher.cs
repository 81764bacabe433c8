/*
 * Switches the visible screen. setScreen first closes the car and property popups, then shows the
 * panel for the given number and hides the other three. 1 shows buy, 2 owned, 3 properties and 5
 * settings, 4 hides all four, and any other number leaves the panels as they were.
 */
using UnityEngine;

public class ScreenSwitcher : MonoBehaviour
{
    /// <summary>
    /// Also gives access to the property controller through its gameControl.
    /// </summary>
    [SerializeField] CarControl carControl;
    [SerializeField] GameObject buyGO;
    [SerializeField] GameObject ownedGO;
    [SerializeField] GameObject propertyGO;
    [SerializeField] GameObject settingsGO;

    public void setScreen(int screenNum)
    {
        // Popups close first, so none stays open over the newly shown panel.
        carControl.cancel();
        carControl.gameControl.propertyControl.cancel();
        switch (screenNum)
        {
            case 1: // Buy
                buyGO.SetActive(true);
                ownedGO.SetActive(false);
                propertyGO.SetActive(false);
                settingsGO.SetActive(false);
                break;
            case 2: // Owned
                buyGO.SetActive(false);
                ownedGO.SetActive(true);
                propertyGO.SetActive(false);
                settingsGO.SetActive(false);
                break;
            case 3: // Properties
                buyGO.SetActive(false);
                ownedGO.SetActive(false);
                propertyGO.SetActive(true);
                settingsGO.SetActive(false);
                break;
            case 4:
                buyGO.SetActive(false);
                ownedGO.SetActive(false);
                propertyGO.SetActive(false);
                settingsGO.SetActive(false);
                break;
            case 5: // Settings
                buyGO.SetActive(false);
                ownedGO.SetActive(false);
                propertyGO.SetActive(false);
                settingsGO.SetActive(true);
                break;
        }
    }
}
