/*
 * Each LateUpdate, writes three values into this object's MenuText: the current distance, the next
 * scene milestone scaled by the scene's upgrade modifier, and the last saved distance. The live
 * values come from AchievementManager.
 */
using UnityEngine;


public class DistanceMeterHUD : MonoBehaviour {
    MenuText parentMenuText;

    int currentSceneIndex;
    int lastBestDistance;

    // Use this for initialization
    void Start() {
        parentMenuText = gameObject.GetComponent<MenuText>();

        currentSceneIndex = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentGameSceneIndex();
        // This value is read only once, in Start, so the "Last" figure stays the same for the
        // whole run.
        lastBestDistance = ALRORIOSingleton<ShopPrefsManager>.I.getBestLast();
    }

    void LateUpdate () {
        int currentSceneDistanceIndex = ALRORIOSingleton<AchievementManager>.I.currentSceneDistanceIndex;
        float currentDistance = 0;
        currentDistance += ALRORIOSingleton<AchievementManager>.I.passedDistance;

        parentMenuText.Text = "\n\r" + currentDistance + "m / " + (ALRORIOSingleton<AchievementManager>.I.sceneDistances[currentSceneDistanceIndex] * ALRORIOSingleton<ShopPrefsManager>.I.sceneUpgradeModifier(ALRORIOSingleton<ShopPrefsManager>.I.getCurrentGameSceneIndex())) + "m" + "\n\rLast: "+lastBestDistance+"m";

    }
}
