using UnityEngine;

public class MenuDistanceUnlockInfo : MonoBehaviour {

    private int currentSceneIndex;

    private int unlockIndex;
    private float distance;

    void Start()
    {
        // Check which Scene is loaded
        currentSceneIndex = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentGameSceneIndex();
        // Like MenuDistanceSnippet, this reads sceneDistances[unlockIndex] for the next level; it
        // also scales it by the scene's upgrade modifier.
        unlockIndex = ALRORIOSingleton<AchievementManager>.I.sceneDistanceUnlockIndex[currentSceneIndex];

        if (unlockIndex > 0)
        {
            distance = ALRORIOSingleton<AchievementManager>.I.sceneDistances[unlockIndex] * ALRORIOSingleton<ShopPrefsManager>.I.sceneUpgradeModifier(currentSceneIndex);

            // Add text to element
            MenuText menuTextElement = gameObject.GetComponent<MenuText>();
            // The long run of line breaks pushes the line below the existing text.
            menuTextElement.Text = menuTextElement.Text + "\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\rUnlock next level at: " + distance.ToString() + "m";
        }
    }
}
