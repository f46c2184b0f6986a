/*
 * Holds inspector-set shop data: upgrade names, per-level values for five vehicle properties, a
 * base cost for each property, and a shared cost modifier. Its Start and Update are empty, so the
 * class only carries this data for others to read.
 */
using UnityEngine;

public class InfiniteManagerShop : ALRORIOSingleton<InfiniteManagerShop> {

    [Header("Upgrade list")]
    public string[] allUpgrades;

    [Header("Upgrade Configuration Values")]
    public float[] centerOfMassUpgradeValues;
    public float[] flipPowerUpgradeValues;
    public float[] enginePowerUpgradeValues;
    public float[] wheelFrictionUpgradeValues;
    public float[] suspensionSpringUpgradeValues;

    [Header("Upgrade Base Cost Values")]
    public int centerOfMassUpgradeBaseCost;
    public int flipPowerUpgradeBaseCost;
    public int enginePowerUpgradeBaseCost;
    public int wheelFrictionUpgradeBaseCost;
    public int suspensionUpgradeBaseCost;

    [Header("Main Cost Modifier")]
    public float costModifier;

    [Header("Upgrade TEST")]
    public int[,] myArray = new int[5, 10];

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
