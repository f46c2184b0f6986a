/*
 * Drives the car-selection screen. It keeps the index of the shown car, points the preview
 * camera's SmoothLookAt at that car, and fills the name, description and price texts from arrays
 * sharing that index. Start reads the stored selected index, and SwitchCarMenu steps it within the
 * bounds of availableCars. Both clear the local lock flag when ShopPrefsManager returns a nonzero
 * value for that car. Update enables the preview camera only while the menu's active screen is
 * named SelectCar.
 */
using UnityEngine;

public class InfiniteManagerMenu : ALRORIOSingleton<InfiniteManagerMenu> {

    [Header("Car Selection Menu Settings")]
    public GameObject menuPrefab;
    public GameObject carCamera;
    public GameObject carNameMenuElement;
    public GameObject carDescMenuElement;
    public GameObject carPriceMenuElement;

    [Header("Infinite Car Settings")]
    [Header("Car Upgrades Menu Settings")]
    public GameObject[] availableCars;
    public string[] carNames;
    [Multiline]
    public string[] carDescriptions;
    public int[] carPrices;
    public bool[] carLocks;

    [Header("Debug Data")]
    public int currentCarIndex;
    private int maxCarIndex;

    void Start()
    {
        currentCarIndex = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentSelectedCarIndex();

        if (ALRORIOSingleton<ShopPrefsManager>.I.isCurrentCarLocked(currentCarIndex) != 0)
        {
            carLocks[currentCarIndex] = false;
        }

        // Last valid index; with four cars it is 3.
        maxCarIndex = availableCars.Length - 1;

        carCamera.GetComponent<SmoothLookAt>().target = availableCars[currentCarIndex].transform;

        // Set Texts
        carNameMenuElement.gameObject.GetComponent<MenuText>().Text = carNames[currentCarIndex];
        carDescMenuElement.gameObject.GetComponent<MenuText>().Text = carDescriptions[currentCarIndex];
        carPriceMenuElement.gameObject.GetComponent<MenuText>().Text = "$" + carPrices[currentCarIndex];
    }

    public void SwitchCarMenu(string direction)
    {
        // Any direction other than "Next" steps backward; both branches clamp, so with four cars
        // Next from 3 stays at 3 and a back step from 0 stays at 0.
        if (direction == "Next")
        {            
            currentCarIndex++;
            if (currentCarIndex >= maxCarIndex)
            {
                currentCarIndex = maxCarIndex;
            }
        }
        else
        {
            currentCarIndex--;
            if (currentCarIndex <= 0)
            {
                currentCarIndex = 0;
            }
        }

        if (ALRORIOSingleton<ShopPrefsManager>.I.isCurrentCarLocked(currentCarIndex) != 0)
        {
            carLocks[currentCarIndex] = false;
        }

        carCamera.GetComponent<SmoothLookAt>().target = availableCars[currentCarIndex].transform;

        // Set Texts
        carNameMenuElement.gameObject.GetComponent<MenuText>().Text = carNames[currentCarIndex];
        carDescMenuElement.gameObject.GetComponent<MenuText>().Text = carDescriptions[currentCarIndex];
        carPriceMenuElement.gameObject.GetComponent<MenuText>().Text = "$" + carPrices[currentCarIndex];
    }

    void Update()
    {
        // Check for active page
        if (menuPrefab.GetComponent<Menu>().ActiveMenuScreen.name == "SelectCar")
        {
            carCamera.GetComponent<Camera>().enabled = true;
        }
        else
        {
            carCamera.GetComponent<Camera>().enabled = false;
        }
    }
}
