using UnityEngine;

public class GameFinishedContinueButton : MenuButton
{
    public string sceneToLoad;

    /// <summary>
    /// Sets the override flag before loading, because the flag must be stored before the next scene
    /// starts and reads it.
    /// </summary>
    public override void OnClick()
    {
        // Set new flags to avoid main menu start overrides
        ALRORIOSingleton<ShopPrefsManager>.I.setMainMenuOverrideStatus(1);
        // Load next level
        Application.LoadLevel(sceneToLoad);
    }

    public override void OnMouseOver()
    {

    }
}
