/*
 * On start, writes the stored backflip and frontflip bonus values into the first two slots of
 * achievementValues, so that array needs at least two entries in the inspector.
 */
using UnityEngine;

public class MainMenuScreenAchievementManager : MonoBehaviour {

    [Header("Names are not used, only here as configuration helpers")]
    public string[] achievementNames;

    [Header("Use index (0-n) to call in each menu item")]
    [Header("HAS TO BE IN ORDER AS ON SCREEN")]
    [Header("Check Functions INSIDE script")]
    public int[] achievementValues;

	// Use this for initialization
	void Start () {
        achievementValues[0] = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentBackflipBonusData();
        achievementValues[1] = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentFrontflipBonusData();
    }
}
