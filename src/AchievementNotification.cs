using UnityEngine;


/// <summary>
///     Achievement Notification: button that opens a menu and clears the unlocked-achievements notification
/// </summary>
public class AchievementNotification : MenuButton
{
    [Header("Not saved")]
    public string MenuName;


    /// <summary>
    /// Opens the menu, then clears the saved flag and disables itself so it stays hidden until a
    /// new achievement.
    /// </summary>
    public override void OnClick()
    {
        Menu.Activate(MenuName);
        ALRORIOSingleton<ShopPrefsManager>.I.setAchievementsUnlockedNotification(0);
        this.gameObject.GetComponent<AchievementNotification>().enabled = false;
    }

    /// <summary>
    /// Overridden to do nothing on hover.
    /// </summary>
    public override void OnMouseOver()
    {
        return;
    }
}
