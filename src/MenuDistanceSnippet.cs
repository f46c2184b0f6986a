using UnityEngine;

public class MenuDistanceSnippet : MonoBehaviour {

    private int currentSceneIndex;

    private int unlockIndex;
    private float distance;
    // Use this for initialization

    void Start()
    {
        // Check which Scene is loaded
        currentSceneIndex = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentGameSceneIndex();
        // 0 means no distance requirement; otherwise AchievementManager unlocks this level at
        // sceneDistances[unlockIndex].
        unlockIndex = ALRORIOSingleton<AchievementManager>.I.sceneDistanceUnlockIndex[currentSceneIndex];

        if (unlockIndex > 0)
        {
            // Scene distance that unlocks this level.
            distance = ALRORIOSingleton<AchievementManager>.I.sceneDistances[unlockIndex];

            // Add text to element
            MenuText menuTextElement = gameObject.GetComponent<MenuText>();
            menuTextElement.Text = menuTextElement.Text + "\n\r\n\rUnlock this level at: " + distance.ToString() + "m";
        }
    }
}
