/*
 * Stores all persistent game progress in Unity PlayerPrefs under keys that begin with
 * masterDataPrefix, so a different prefix gives a separate set of saved values. Static helpers
 * build each key from the prefix, fixed text and any scene, car or upgrade index. The instance
 * getters and setters pass masterDataPrefix to those helpers before reading or writing. A key that
 * was never written reads back as 0 or an empty string, which is the starting state for cash,
 * levels, unlocks and selections. Purchases pair a cash deduction with an unlock or a level
 * increment, and upgrade prices and counts come from the UpgradeShop component that Start caches
 * in shopData.
 */
using UnityEngine;

public class ShopPrefsManager : ALRORIOSingleton<ShopPrefsManager>
{
    /// <summary>
    /// Set in Start from the UpgradeShop on this GameObject. The price and upgrade-count methods
    /// dereference it, so they fail if they are called before Start has run.
    /// </summary>
    public UpgradeShop shopData;
    /// <summary>
    /// Leading part of every key. All instance methods use this value, while the static key
    /// builders take it as a parameter so other code can build the same keys.
    /// </summary>
    public string masterDataPrefix;

    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    // Prefs keys
    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    public static string SelectedCar(string masterDataPrefix)
    {
        return masterDataPrefix + "_car_selected";
    }
    public static string SelectedScene(string masterDataPrefix)
    {
        return masterDataPrefix + "_scene_selected";
    }
    public static string CarUnlocked(int index, string masterDataPrefix)
    {
        // With prefix "game" and index 2 this gives "game_car_2_unlocked"; the int is appended as
        // decimal text.
        return masterDataPrefix + "_car_" + index + "_unlocked";
    }
    public static string DistanceBonusTresholdData(string masterDataPrefix, int sceneIndex)
    {
        return masterDataPrefix + "_distance_bonus_treshold_" + sceneIndex;
    }
    public static string BackflipBonusTresholdData(string masterDataPrefix)
    {
        return masterDataPrefix + "_backflip_bonus_count";
    }
    public static string FrontflipBonusTresholdData(string masterDataPrefix)
    {
        return masterDataPrefix + "_frontflip_bonus_count";
    }
    public static string OnerunBonusTresholdData(string masterDataPrefix, int sceneIndex)
    {
        return masterDataPrefix + "_onerun_bonus_treshold_" + sceneIndex;
    }
    public static string LifetimeBonusTresholdData(string masterDataPrefix)
    {
        return masterDataPrefix + "_lifetime_bonus_treshold";
    }
    public static string LifetimeScore(string masterDataPrefix)
    {
        return masterDataPrefix + "_lifetime_score";
    }
    public static string AchievementsUnlockedNotif(string masterDataPrefix)
    {
        return masterDataPrefix + "_new_achievements_unlocked";
    }
    public static string bestOne(string masterDataPrefix, int sceneIndex)
    {
        return masterDataPrefix + "_bestOne_" + sceneIndex;
    }
    public static string bestLast(string masterDataPrefix, int sceneIndex)
    {
        return masterDataPrefix + "_bestLast_" + sceneIndex;
    }

    public int getBestLast()
    {
        // The scene index comes from the saved selection, not from a parameter, so this reads the
        // value for whichever scene setCurrentGameSceneIndex stored last.
        return PlayerPrefs.GetInt(bestLast(masterDataPrefix, getCurrentGameSceneIndex()));
    }
    public void setBestLast(int value)
    {
        // Writes under the same key that getBestLast reads, so both follow the currently saved
        // scene.
        PlayerPrefs.SetInt(bestLast(masterDataPrefix, getCurrentGameSceneIndex()), value);
    }
    public void setAchievementsUnlockedNotification(int value)
    {
        PlayerPrefs.SetInt(AchievementsUnlockedNotif(masterDataPrefix), value);
    }
    public int getAchievementsUnlockedNotification()
    {
        return PlayerPrefs.GetInt(AchievementsUnlockedNotif(masterDataPrefix));
    }
    public int getCurrentDistanceBonusTresholdData(int sceneIndex)
    {
        return PlayerPrefs.GetInt(DistanceBonusTresholdData(masterDataPrefix, sceneIndex));
    }
    public void setCurrentDistanceBonusTresholdData(int sceneIndex, int bonusDistanceIndex)
    {
        PlayerPrefs.SetInt(DistanceBonusTresholdData(masterDataPrefix, sceneIndex), bonusDistanceIndex);
    }
    public int getCurrentBackflipBonusData()
    {
        return PlayerPrefs.GetInt(BackflipBonusTresholdData(masterDataPrefix));
    }
    public void setCurrentBackflipBonusData(int backflipCount)
    {
        PlayerPrefs.SetInt(BackflipBonusTresholdData(masterDataPrefix), backflipCount);
    }
    public int getCurrentFrontflipBonusData()
    {
        return PlayerPrefs.GetInt(FrontflipBonusTresholdData(masterDataPrefix));
    }
    public void setCurrentFrontflipBonusData(int frontflipCount)
    {
        PlayerPrefs.SetInt(FrontflipBonusTresholdData(masterDataPrefix), frontflipCount);
    }
    public void setBestOneRun(int amount, int sceneIndex)
    {
        // Stored under the onerun bonus threshold key, not the bestOne key used by setBestOne, so
        // the two per-scene values are kept apart.
        PlayerPrefs.SetInt(OnerunBonusTresholdData(masterDataPrefix, sceneIndex), amount);
    }
    public int getBestOneRun(int sceneIndex)
    {
        return PlayerPrefs.GetInt(OnerunBonusTresholdData(masterDataPrefix, sceneIndex));
    }
    public void setBestOne(int amount, int sceneIndex)
    {
        PlayerPrefs.SetInt(bestOne(masterDataPrefix, sceneIndex), amount);
    }
    public int getBestOne(int sceneIndex)
    {
        return PlayerPrefs.GetInt(bestOne(masterDataPrefix, sceneIndex));
    }

    public static string carUpgradeLevel(int upgradeIndex, int carIndex, string masterDataPrefix)
    {
        // With prefix "game", car 1 and upgrade 3 this gives "game_car_1_upgrade_level_3", so each
        // car keeps its own level for each upgrade type.
        return masterDataPrefix + "_car_" + carIndex + "_upgrade_level_" + upgradeIndex;
    }
    public static string sceneUnlockData(int sceneIndex, string masterDataPrefix)
    {
        return masterDataPrefix + "_scene_status_" + sceneIndex;
    }
    public static string sceneDistanceData(int sceneIndex, string masterDataPrefix)
    {
        return masterDataPrefix + "_sceneDistanceIndex_" + sceneIndex;
    }
    public static string sceneToLoad(string masterDataPrefix)
    {
        // The text is appended directly to the prefix with no underscore in front, unlike most
        // keys here; mainMenuShowStatus below does the same.
        return masterDataPrefix + "loading_scene_";
    }
    public static string mainMenuShowStatus(string masterDataPrefix)
    {
        return masterDataPrefix + "skip_main_menu_on_load";
    }
    public static string howToDisabled(string masterDataPrefix)
    {
        return masterDataPrefix + "_howToDisabled";
    }
    public string playerName()
    {
        return masterDataPrefix + "_playerName";
    }
    public string playerCash()
    {
        return masterDataPrefix + "_player_cash";
    }
    public string totalPlayerScore()
    {
        return masterDataPrefix + "_total_player_score";
    }

    void Start()
    {
        // Looks up the component on this same GameObject. sceneUpgradeModifier does its own lookup
        // instead of using this field.
        shopData = this.gameObject.GetComponent<UpgradeShop>();
    }

    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    // Player data
    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    public string getPlayerName()
    {
        return PlayerPrefs.GetString(playerName());
    }
    public void setPlayerName(string pName)
    {
        PlayerPrefs.SetString(playerName(), pName);
    }
    public int GetCurrentPlayerCash()
    {
        return PlayerPrefs.GetInt(playerCash());
    }
    public int GetSceneUnlockStatus(int sceneIndex)
    {
        return PlayerPrefs.GetInt(sceneUnlockData(sceneIndex, masterDataPrefix));
    }
    public void UpdatePlayerCash(int amount, string operation)
    {
        // Reads the stored balance, applies the operation and writes the result back under the
        // same key.
        int currentCash = GetCurrentPlayerCash();
        // Only the exact strings "add" and "deduct" change the amount; any other string writes
        // back the unchanged balance. No lower bound is applied, so a deduction larger than the
        // balance stores a negative number.
        if (operation == "add")
        {
            currentCash += amount;
        }
        if (operation == "deduct")
        {
            currentCash -= amount;
        }
        PlayerPrefs.SetInt(playerCash(), currentCash);
    }

    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    // Cars and upgrades
    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    public int getCurrentSelectedCarIndex()
    {
        return PlayerPrefs.GetInt(SelectedCar(masterDataPrefix));
    }
    public int isCurrentCarLocked(int carIndex)
    {
        // Returns the stored flag: 1 after setCurrentCarUnlocked has run for this index, and 0 if
        // it was never set.
        return PlayerPrefs.GetInt(CarUnlocked(carIndex, masterDataPrefix));
    }
    public void setCurrentCarUnlocked(int carIndex)
    {
        PlayerPrefs.SetInt(CarUnlocked(carIndex, masterDataPrefix), 1);
    }
    public void setCurrentSelectedCarIndex(int carIndex)
    {
        PlayerPrefs.SetInt(SelectedCar(masterDataPrefix), carIndex);
    }
    public int getCurrentUpgradeLevel(int upgradeIndex, int carIndex)
    {
        // An unsaved level reads 0, which UpgData treats as the default upgrade state.
        return PlayerPrefs.GetInt(carUpgradeLevel(upgradeIndex, carIndex, masterDataPrefix));
    }
    public int getCurrentUpgradePriceData(int upgradeIndex, int carIndex)
    {
        // The stored level is used as the index into upgradeCosts, so it must be below
        // getTotalUpgradesForIndex or the array access throws.
        int upgradeLevel = getCurrentUpgradeLevel(upgradeIndex, carIndex);
        UpgradeShop shop = shopData.GetComponent<UpgradeShop>();
        // The cost is scaled by this car's price modifier and truncated toward zero. For example,
        // cost 99 with modifier 0.5 gives 49.5, which is returned as 49. The modifier is read
        // through the singleton instance's shopData.
        return (int)(shop.carShopData[carIndex].CarData[upgradeIndex].upgradeCosts[upgradeLevel] * ALRORIOSingleton<ShopPrefsManager>.I.shopData.carUpgradePriceModifiers[carIndex]);
    }
    public int getTotalUpgradesForIndex(int upgradeIndex, int carIndex)
    {
        UpgradeShop shop = shopData.GetComponent<UpgradeShop>();
        // Gives the number of cost entries for this car and upgrade type, which is also the number
        // of valid level indexes.
        return shop.carShopData[carIndex].CarData[upgradeIndex].upgradeCosts.Length;
    }
    public void setNewCarUpgradeLevel(int upgIndex, int carIndex)
    {
        // Adds one to the stored level, so an unset level goes from 0 to 1.
        PlayerPrefs.SetInt(carUpgradeLevel(upgIndex, carIndex, masterDataPrefix), getCurrentUpgradeLevel(upgIndex, carIndex) + 1);
    }
    public void buySelectedUpgrade(int upgradeIndex, int upgPrice, int carIndex)
    {
        // Cash is deducted before the level rises. upgPrice is used as given and is not recomputed
        // from getCurrentUpgradePriceData.
        UpdatePlayerCash(upgPrice, "deduct");
        setNewCarUpgradeLevel(upgradeIndex, carIndex);
    }

    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    // Scenes
    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    public void setSceneUnlockedStatus(int sceneIndex)
    {
        // Builds the same key string as sceneUnlockData, so GetSceneUnlockStatus reads 1 back for
        // this scene.
        PlayerPrefs.SetInt(masterDataPrefix + "_scene_status_" + sceneIndex, 1);
    }
    public void buySelectedScene(int sceneIndex, int scenePrice)
    {
        UpdatePlayerCash(scenePrice, "deduct");
        setSceneUnlockedStatus(sceneIndex);
    }
    public void buySelectedCar(int carIndex, int carPrice)
    {
        // Besides saving the unlock flag and deducting the cash, this clears the matching entry in
        // InfiniteManagerMenu.carLocks so the menu's in-memory lock state agrees with the stored
        // unlock.
        setCurrentCarUnlocked(carIndex);
        UpdatePlayerCash(carPrice, "deduct");
        ALRORIOSingleton<InfiniteManagerMenu>.I.carLocks[carIndex] = false;
        Debug.Log("Kupijo auto!");
    }
    public void setCurrentGameSceneIndex(int sceneIndex)
    {
        PlayerPrefs.SetInt(SelectedScene(masterDataPrefix), sceneIndex);
    }
    public int getCurrentGameSceneIndex()
    {
        return PlayerPrefs.GetInt(SelectedScene(masterDataPrefix));
    }

    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    // Score
    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    public void updateTotalPlayerScore(int score)
    {
        // Adds the score to the stored running total; a negative score lowers it.
        int totalScore = getTotalPlayerScore();
        totalScore += score;
        PlayerPrefs.SetInt(totalPlayerScore(), totalScore);
    }
    public int getTotalPlayerScore()
    {
        return PlayerPrefs.GetInt(totalPlayerScore());
    }
    public int getCurrentSceneDistanceIndex(int sceneIndex)
    {
        return PlayerPrefs.GetInt(sceneDistanceData(sceneIndex, masterDataPrefix));
    }
    public void setNewSceneDistanceIndex(int sceneIndex)
    {
        // Advances the stored distance index for that scene by one, so an unset index goes from 0
        // to 1.
        PlayerPrefs.SetInt(sceneDistanceData(sceneIndex, masterDataPrefix), getCurrentSceneDistanceIndex(sceneIndex) + 1);
    }

    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    // Loading and menu
    // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
    public void setSceneToLoad(string sceneName)
    {
        PlayerPrefs.SetString(sceneToLoad(masterDataPrefix), sceneName);
    }
    public string getSceneToLoad()
    {
        return PlayerPrefs.GetString(sceneToLoad(masterDataPrefix));
    }
    public void setMainMenuOverrideStatus(int status)
    {
        PlayerPrefs.SetInt(mainMenuShowStatus(masterDataPrefix), status);
    }
    public int getMainMenuOverrideStatus()
    {
        return PlayerPrefs.GetInt(mainMenuShowStatus(masterDataPrefix));
    }
    public int getHowToStatus()
    {
        return PlayerPrefs.GetInt(howToDisabled(masterDataPrefix));
    }
    public void setHowToStatus(int curSceneIndex)
    {
        // Stores 1 under the how-to key, which getHowToStatus then returns; the key reads 0 until
        // this is called.
        PlayerPrefs.SetInt(howToDisabled(masterDataPrefix), 1);
    }
    public float sceneUpgradeModifier(int sceneIndex)
    {
        // Fetches UpgradeShop from this GameObject on each call and indexes sceneDistanceModifiers
        // by scene, so sceneIndex must be within that array.
        return this.gameObject.GetComponent<UpgradeShop>().sceneDistanceModifiers[sceneIndex];
    }
}
