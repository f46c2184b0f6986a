using UnityEngine;

public class UpgradeBuyButton : MenuButton {
    [Header("Upgrade type (see UpgradeShop)")]
    public int UpgradeIndex;

    /// <summary>
    /// Shows the selected car's level of this upgrade and the price of the next one.
    /// </summary>
    void OnGUI()
    {
        ShopPrefsManager prefs = ALRORIOSingleton<ShopPrefsManager>.I;
        int carIndex = prefs.getCurrentSelectedCarIndex();
        int level = prefs.getCurrentUpgradeLevel(UpgradeIndex, carIndex);

        Text = Data(carIndex).upgradeName + " " + (level + 1) + "/" + prefs.getTotalUpgradesForIndex(UpgradeIndex, carIndex);
        Text += HasNextLevel(carIndex, level) ? ": $" + prefs.getCurrentUpgradePriceData(UpgradeIndex, carIndex) : ": max";
    }

    /// <summary>
    /// Buys the next level when it exists and the cash covers its price.
    /// </summary>
    public override void OnClick()
    {
        ShopPrefsManager prefs = ALRORIOSingleton<ShopPrefsManager>.I;
        int carIndex = prefs.getCurrentSelectedCarIndex();

        if (!HasNextLevel(carIndex, prefs.getCurrentUpgradeLevel(UpgradeIndex, carIndex)))
            return;
        int price = prefs.getCurrentUpgradePriceData(UpgradeIndex, carIndex);
        if (prefs.GetCurrentPlayerCash() < price)
            return;
        prefs.buySelectedUpgrade(UpgradeIndex, price, carIndex);
    }

    public override void OnMouseOver()
    {
    }

    UpgData Data(int carIndex)
    {
        return ALRORIOSingleton<ShopPrefsManager>.I.shopData.carShopData[carIndex].CarData[UpgradeIndex];
    }

    /// <summary>
    /// UpgradeManager reads upgradeValues at the stored level, so the next level must be there.
    /// </summary>
    bool HasNextLevel(int carIndex, int level)
    {
        return level + 1 < Data(carIndex).upgradeValues.Length;
    }
}
