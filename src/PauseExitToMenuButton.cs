using UnityEngine;

public class PauseExitToMenuButton : MenuButton
{

    /// <summary>
    /// Sets the override flag and resets timeScale before leaving, because a time scale of 0 would
    /// otherwise carry into the menu.
    /// </summary>
    public override void OnClick()
    {
        // Set new flags to avoid main menu start overrides
        ALRORIOSingleton<ShopPrefsManager>.I.setMainMenuOverrideStatus(1);
        // Start Timescale
        Time.timeScale = 1;
        // Load previous level
        Application.LoadLevel("2_menu");
    }

    public override void OnMouseOver()
    {

    }
}
