using UnityEngine;

public class CarSelectButton : MenuButton {
    [Header("Not saved")]
    public string MenuName;

    /// <summary>
    /// A locked car is bought first, and only when the cash covers its price; then the shown car is
    /// selected and MenuName opens.
    /// </summary>
    public override void OnClick()
    {
        InfiniteManagerMenu cars = ALRORIOSingleton<InfiniteManagerMenu>.I;
        ShopPrefsManager prefs = ALRORIOSingleton<ShopPrefsManager>.I;
        int carIndex = cars.currentCarIndex;

        if (cars.carLocks[carIndex])
        {
            if (prefs.GetCurrentPlayerCash() < cars.carPrices[carIndex])
                return;
            prefs.buySelectedCar(carIndex, cars.carPrices[carIndex]);
        }

        prefs.setCurrentSelectedCarIndex(carIndex);
        Menu.Activate(MenuName);
    }

    public override void OnMouseOver()
    {
    }
}
