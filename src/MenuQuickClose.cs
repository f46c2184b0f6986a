/*
 * Clicking hides the target window, this button and the other and how-to objects, then sets
 * Time.timeScale back to 1. All three references must be assigned.
 */
using UnityEngine;

public class MenuQuickClose : MenuButton
{
    [Header("Not saved")]
    public GameObject targetWindow;
    public GameObject other;
    public GameObject howTo;

    public override void OnClick()
    {
        targetWindow.gameObject.SetActive(false);
        gameObject.SetActive(false);
        howTo.SetActive(false);
        other.gameObject.SetActive(false);
        // Start Timescale
        Time.timeScale = 1;
    }

    public override void OnMouseOver()
    {

    }

}
