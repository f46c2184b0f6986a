using UnityEngine;

public class PauseButton : MenuButton
{
    [Header("Not saved")]
    public string MenuName;

    /// <summary>
    /// Opens the pause screen and stops time; its buttons set timeScale back to 1.
    /// </summary>
    public override void OnClick()
    {
        Menu.Activate(MenuName);
        Time.timeScale = 0;
    }
}
