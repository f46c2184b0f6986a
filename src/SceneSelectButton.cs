/*
 * Button for the SceneShopManager scene at SceneIndex: each OnGUI rewrites its label from the
 * shop's arrays, and a click either buys the locked scene or stores it and loads the loading
 * scene.
 */
using UnityEngine;

public class SceneSelectButton : MenuButton {
    [Header("Index in SceneShopManager")]
    public int SceneIndex;

    void OnGUI()
    {
        SceneShopManager scenes = ALRORIOSingleton<SceneShopManager>.I;
        // For example, a locked Desert priced 200 reads "Desert: $200", while an unlocked scene
        // shows only its name.
        Text = scenes.sceneNames[SceneIndex] + (scenes.sceneLocks[SceneIndex] ? ": $" + scenes.scenePrices[SceneIndex] : "");
    }

    /// <summary>
    /// A locked scene is bought when the cash covers its price; an unlocked one is played through the
    /// loading scene.
    /// </summary>
    public override void OnClick()
    {
        SceneShopManager scenes = ALRORIOSingleton<SceneShopManager>.I;
        ShopPrefsManager prefs = ALRORIOSingleton<ShopPrefsManager>.I;

        if (scenes.sceneLocks[SceneIndex])
        {
            if (prefs.GetCurrentPlayerCash() >= scenes.scenePrices[SceneIndex])
            {
                prefs.buySelectedScene(SceneIndex, scenes.scenePrices[SceneIndex]);
                scenes.UnlockSceneOnClick(SceneIndex);
            }
            // Buying does not start the scene; a later click plays it.
            return;
        }

        prefs.setCurrentGameSceneIndex(SceneIndex);
        prefs.setSceneToLoad(scenes.sceneNames[SceneIndex]);
        Application.LoadLevel("1_loading");
    }

    public override void OnMouseOver()
    {
    }
}
