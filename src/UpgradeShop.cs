using UnityEngine;
using System;

[System.Serializable]
public class UpgradeShop : MonoBehaviour
{
    /// <summary>
    /// Indexed by car. Each car's CarData is indexed by upgrade type, as UpgradeManager reads it: 0
    /// centre of mass, 1 flip power, 2 motor power, 3 wheel grip, 4 suspension dampening, 5 gas.
    /// </summary>
    [Header("Shop data")]
    public CarUpgradeData[] carShopData;

    // Deprecated, use CarUpgradeData from now on
    [Header("Deprecated shop data")]
    public UpgData[] shopData;

    [Header("Other settings")]
    [Tooltip("Impacts upgrade values")]
    public float[] carUpgradeModifiers;
    /// <summary>
    /// Indexed by car index.
    /// </summary>
    [Tooltip("Impacts upgrade price values")]
    public float[] carUpgradePriceModifiers;
    /// <summary>
    /// Indexed by scene index.
    /// </summary>
    [Tooltip("Impacts upgrade price values")]
    public float[] sceneDistanceModifiers;
}

/// <summary>
/// Stores data for a specific car upgrade type
/// </summary>
[Serializable]
public class CarUpgradeData
{
    /// <summary>
    /// Upgrade data ordered by upgrade type
    /// <see cref="UpgData"/>
    /// <see cref="CarUpgradeType"/>
    /// </summary>
    public UpgData[] CarData;
}

/// <summary>
/// Stores upgrade settings for a specific car upgrade type
/// </summary>
[Serializable]
public class UpgData
{
    public string upgradeName;

    /// <summary>
    /// Values of the upgrade, ordered by Asset Upgrade levels, use it as array [________________]
    /// </summary>
    public float[] upgradeValues;

    /// <summary>        
    /// Cost of each upgrade (Per upgrade level, aka parallel to upgradeValues), ordered by upgrade level (0 = default upgrade state) 
    /// </summary>
    public int[] upgradeCosts;
}
