/*
 * Clicking reloads the current game scene: the build index is the stored game scene index plus 3,
 * so game scene 0 is build index 3. Any inspector value of SceneIndex is overwritten.
 */
using UnityEngine;

public class MenuSceneRestart : MenuButton
    {
        [Header("Not saved")]
        public int SceneIndex;

        public override void OnClick()
        {
            SceneIndex = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentGameSceneIndex();
            Application.LoadLevel(SceneIndex + 3);
        }

        public override void OnMouseOver()
        {
        }
    }
