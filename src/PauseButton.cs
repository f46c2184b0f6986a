using UnityEngine;

public class PauseButton : MenuActivationButton
{
    /// <summary>
    /// Opens the pause screen and stops time; its buttons set timeScale back to 1.
    /// </summary>
    public override void OnClick()
    {
        base.OnClick();
        Time.timeScale = 0;
    }
}
