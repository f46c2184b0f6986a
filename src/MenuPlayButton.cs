/*
 * Clicking opens the MenuName screen when a player name is saved, or the Player screen otherwise
 * so a name can be entered first.
 */
using UnityEngine;

public class MenuPlayButton : MenuButton {
    [Header("Not saved")]
    public string MenuName;

    public override void OnClick()
    {
        if (ALRORIOSingleton<ShopPrefsManager>.I.getPlayerName() != string.Empty)
        {        
            Menu.Activate(MenuName);
        }
        else
        {
            Menu.Activate("Player");
        }
    }

    public override void OnMouseOver()
    {

    }

}
