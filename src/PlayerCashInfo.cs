/*
 * A button used as a label: each OnGUI pass rewrites its Text with the player's current cash, and
 * clicks do nothing.
 */
using UnityEngine;

public class PlayerCashInfo : MenuButton {

    public override void OnClick()
    {

    }

    void OnGUI()
    {
        Text = "Current cash: $" + ALRORIOSingleton<ShopPrefsManager>.I.GetCurrentPlayerCash();
    }

    public override void OnMouseOver()
    {

    }
}
