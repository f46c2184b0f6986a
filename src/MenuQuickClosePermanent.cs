/*
 * Closes the same objects as MenuQuickClose and also stores the current game scene index through
 * setHowToStatus, then sets Time.timeScale back to 1 so the game runs again.
 */
using UnityEngine;

public class MenuQuickClosePermanent : MenuButton
{
    [Header("Not saved")]
    public GameObject targetWindow;
    public GameObject other;
    public GameObject howTo;

    public override void OnClick()
    {
        targetWindow.gameObject.SetActive(false);
        gameObject.SetActive(false);
        other.gameObject.SetActive(false);
        howTo.SetActive(false);
        // Save info
        ALRORIOSingleton<ShopPrefsManager>.I.setHowToStatus (ALRORIOSingleton<ShopPrefsManager>.I.getCurrentGameSceneIndex());
        // Start Timescale
        Time.timeScale = 1;
    }

    public override void OnMouseOver()
    {

    }

}
