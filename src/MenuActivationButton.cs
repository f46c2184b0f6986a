/*
 * A click opens the screen of the owning Menu named MenuName.
 */
using UnityEngine;

public class MenuActivationButton : MenuButton
{
    [Header("Not saved")]
    public string MenuName;

    public override void OnClick()
    {
        Menu.Activate(MenuName);
    }
}
