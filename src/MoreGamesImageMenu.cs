using UnityEngine;

/// <summary>
/// Picture button for another game; ImageChanger swaps its picture.
/// </summary>
public class MoreGamesImageMenu : MenuButton
{
    public string Url;

    public override void OnClick()
    {
        Application.OpenURL(Url);
    }
}
