/*
 * Applies the saved shop upgrades to the selected vehicle when the scene starts. Start reads the
 * selected car index from ShopPrefsManager, makes that vehicle the VehicleSelection choice, reads
 * the six stored upgrade levels and hands each one to its own method. Each method looks up
 * upgradeValues at that level for its upgrade type in UpgradeShop.carShopData. It then adds the
 * value to one part of the vehicle or player: centre of mass, flip power, motor power, wheel grip,
 * suspension or gas. Every change is added to whatever the component already holds, so applying
 * the same level twice would add it twice.
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour
{

    /// <summary>
    /// When this is set, Start also begins level 1 right after the upgrades are applied.
    /// </summary>
    [Header("Auto-Start Level 1")]
    public bool gameAutoStart;

    /// <summary>
    /// Object that holds the ShopPrefsManager; the upgrade methods reach UpgradeShop through that
    /// manager's shopData field.
    /// </summary>
    [Header("Shop Data")]
    public GameObject shopData;

    [Header("Debug Data (Upgrade Indexes)")]
    public int selectedCarIndex;

    /// <summary>
    /// Levels are kept as floats for display in the inspector and are cast back to int before they
    /// are used as array indexes.
    /// </summary>
    public float upgrade1Index;
    public float upgrade2Index;
    public float upgrade3Index;
    public float upgrade4Index;
    public float upgrade5Index;
    public float upgrade6Index;

    void Start () {
        // An unsaved selection reads 0, so the first entry of PlayableVehicles is used.
        selectedCarIndex = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentSelectedCarIndex();

        // Update references (defined in the editor)
        ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle = ALRORIOSingleton<VehicleSelection>.I.PlayableVehicles[selectedCarIndex];
        ALRORIOSingleton<ReferenceManager>.I.RefreshRefrences();

        // Upgrade indexes 0 to 5 match the CarData positions 0 to 5 used by the six methods below.
        upgrade1Index = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentUpgradeLevel(0, selectedCarIndex);
        upgrade2Index = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentUpgradeLevel(1, selectedCarIndex);
        upgrade3Index = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentUpgradeLevel(2, selectedCarIndex);
        upgrade4Index = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentUpgradeLevel(3, selectedCarIndex);
        upgrade5Index = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentUpgradeLevel(4, selectedCarIndex);
        upgrade6Index = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentUpgradeLevel(5, selectedCarIndex);

        // These run after SelectedVehicle is set because each one reads it. The level indexes
        // upgradeValues, so level 0 applies the first value.
        updateUpgrade1((int)upgrade1Index, selectedCarIndex);
        updateUpgrade2((int)upgrade2Index, selectedCarIndex);
        updateUpgrade3((int)upgrade3Index, selectedCarIndex);
        updateUpgrade4((int)upgrade4Index, selectedCarIndex);
        updateUpgrade5((int)upgrade5Index, selectedCarIndex);
        updateUpgrade6((int)upgrade6Index, selectedCarIndex);

        if (gameAutoStart == true)
        {
            // The level count is set and the level GUI refreshed before StartGame is called.
            ALRORIOSingleton<P_Levels>.I.CurrentLevelCnt = 1;
            ALRORIOSingleton<P_Levels>.I.UpdateAllLevelGui();
            ALRORIOSingleton<GameManager>.I.StartGame();
        }
    }

    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    // Updates the Upgrade
    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    private void updateUpgrade1(int upgradeIndex, int carIndex)
    {
        VehicleParent car = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.gameObject.GetComponent<VehicleParent>();
        // The value is upgradeValues at the stored level for upgrade type 0 of this car, taken as
        // is.
        float value = shopData.GetComponent<ShopPrefsManager>().shopData.gameObject.GetComponent<UpgradeShop>().carShopData[carIndex].CarData[0].upgradeValues[upgradeIndex];
        // The x offset becomes x minus value; y and z stay: (0.5, -0.3, 0) with value 0.2 gives
        // (0.3, -0.3, 0).
        Vector3 temp = Vector3.zero;
        temp.x = value;
        car.centerOfMassOffset -= temp;
    }
    private void updateUpgrade2(int upgradeIndex, int carIndex)
    {
        FlipControl car = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.gameObject.GetComponent<FlipControl>();
        float value = shopData.GetComponent<ShopPrefsManager>().shopData.gameObject.GetComponent<UpgradeShop>().carShopData[carIndex].CarData[1].upgradeValues[upgradeIndex];
        // Change only x, y should be constant
        car.flipPower[0] += value;
    }
    private void updateUpgrade3(int upgradeIndex, int carIndex)
    {
        // GetComponentInChildren returns the first GasMotor on the vehicle or below it, so only
        // that motor gets the extra power.
        GasMotor car = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.gameObject.GetComponentInChildren<GasMotor>();
        float value = shopData.GetComponent<ShopPrefsManager>().shopData.gameObject.GetComponent<UpgradeShop>().carShopData[carIndex].CarData[2].upgradeValues[upgradeIndex];
        // A value of 0.5 adds 0.5 to motor power and 2 to gasPerSecondValue, because the displayed
        // rate rises by four times the power added.
        car.power += value;

        //Update GameManager Display gas/sec
        ALRORIOSingleton<GameManager>.I.gasPerSecondValue += value * 4;
    }
    private void updateUpgrade4(int upgradeIndex, int carIndex)
    {
        VehicleParent car = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.gameObject.GetComponent<VehicleParent>();
        float value = shopData.GetComponent<ShopPrefsManager>().shopData.gameObject.GetComponent<UpgradeShop>().carShopData[carIndex].CarData[3].upgradeValues[upgradeIndex];

        // Change only grip, no need to update for all since basic value is 0
        Wheel[] wheelsOfCar = car.wheels;
        // Positions count from 1. On a four-wheel car with value 1, wheels 1 and 3 gain 3 friction
        // and wheels 2 and 4 gain 1.
        int index = 1;
        foreach (Wheel wheel in wheelsOfCar)
        {
            if (index == 2 || index == 4)
            {
                wheel.forwardFriction += value;
            }
            else
            {
                wheel.forwardFriction += value + 2;
            }
            index++;
        }
    }
    private void updateUpgrade5(int upgradeIndex, int carIndex)
    {
        // Collects every Suspension under the vehicle, and each one gets the same dampening
        // increase.
        Suspension[] carSuspension = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.gameObject.GetComponentsInChildren<Suspension>();
        float value = shopData.GetComponent<ShopPrefsManager>().shopData.gameObject.GetComponent<UpgradeShop>().carShopData[carIndex].CarData[4].upgradeValues[upgradeIndex];

        foreach (Suspension suspension in carSuspension)
        {
            suspension.springDampening += value;
        }
    }
    private void updateUpgrade6(int upgradeIndex, int carIndex)
    {
        float value = shopData.GetComponent<ShopPrefsManager>().shopData.gameObject.GetComponent<UpgradeShop>().carShopData[carIndex].CarData[5].upgradeValues[upgradeIndex];
        // The value is truncated to int, so 2.7 adds 2 to both playerGas and currentPlayerGas.
        ALRORIOSingleton<ReferenceManager>.I.player.playerGas += (int)value;
        ALRORIOSingleton<ReferenceManager>.I.player.currentPlayerGas += (int)value;
    }
}
