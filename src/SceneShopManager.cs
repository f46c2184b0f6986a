/*
 * Holds per-scene names, prices, lock flags and terrain materials. Start clears lock flags that
 * ShopPrefsManager records as unlocked, and UnlockSceneOnClick clears one flag by index.
 */
using UnityEngine;

public class SceneShopManager : ALRORIOSingleton<SceneShopManager> {

    [Header("Scenes Configuration")]
    public string[] sceneNames;
    public int[] scenePrices;
    public bool[] sceneLocks;
    public PhysicMaterial[] sceneTerrainMaterials;

	// Use this for initialization
    void Start()
    {
        int index = 0;
        
        foreach (bool isLocked in sceneLocks)
        {
            // A stored status of 1 clears the lock for every scene after the first; the first
            // scene's flag is cleared only when the loaded build index is 3 or above.
            if (ALRORIOSingleton<ShopPrefsManager>.I.GetSceneUnlockStatus(index) == 1 && (index > 0 || Application.loadedLevel >= 3))
                sceneLocks[index] = false;
                index++;
        }
    }

    public void UnlockSceneOnClick(int sceneIndex)
    {
        sceneLocks[sceneIndex] = false;
    }
}
