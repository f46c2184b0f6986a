using UnityEngine;

public class PauseBackButton : MenuButton {

    /// <summary>
    /// Returns to the HUD and resumes time.
    /// </summary>
    public override void OnClick()
    {
        // Bring back to game
        Menu.Activate("HUD");
        // Start Timescale
        Time.timeScale = 1;
    }

    public override void OnMouseOver()
    {

    }
}
