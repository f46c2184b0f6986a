/*
 * Shows a short achievement notice on this object's MenuText. showIconOnScreen picks a label and a
 * background texture from the AchievementManager singleton based on a type string, plays a woosh
 * sound, and starts blinkNotification. blinkNotification turns the MenuText on for two seconds and
 * then off again. Start hides the text at load, and showIcon is set back to false at load and when
 * each blink ends.
 */
using UnityEngine;
using System.Collections;

public class AchievementBonusHUD : MonoBehaviour //achievement HUD
{
    public bool showIcon;

    void Start()
    {
        gameObject.GetComponent<MenuText>().enabled = false;
        gameObject.GetComponent<MenuText>().Text = string.Empty;
        this.showIcon = false;
    }

    /// <summary>
    /// Only "distance" uses value, as an index into bonusDistances; the other types ignore it and
    /// show the current singleton counter. For example, ("distance", 0) with bonusDistances[0] =
    /// 500 gives "Distance 500". An unrecognised type leaves the text empty and the background
    /// unchanged, but the sound and blink still run.
    /// </summary>
    public void showIconOnScreen(string type , int value)
    {
        string stringTemp = string.Empty;

        if (type == "distance")
        {
            stringTemp = "Distance " + ALRORIOSingleton<AchievementManager>.I.bonusDistances[value].ToString();
            gameObject.GetComponent<MenuText>().Style.normal.background = ALRORIOSingleton<AchievementManager>.I.achievementIconDistance;
        }
        if (type == "backflip")
        {
            stringTemp = "Back Flips " + ALRORIOSingleton<AchievementManager>.I.currentBackFlips.ToString();
            gameObject.GetComponent<MenuText>().Style.normal.background = ALRORIOSingleton<AchievementManager>.I.achievementIconBackflip;
        }
        if (type == "frontflip")
        {
            stringTemp = "Front Flips " + ALRORIOSingleton<AchievementManager>.I.currentFrontFlips.ToString();
            gameObject.GetComponent<MenuText>().Style.normal.background = ALRORIOSingleton<AchievementManager>.I.achievementIconFrontflip;
        }
        if (type == "totalscore")
        {
            stringTemp = "Total " + ALRORIOSingleton<AchievementManager>.I.totalPlayerScoreAllTime.ToString();
            gameObject.GetComponent<MenuText>().Style.normal.background = ALRORIOSingleton<AchievementManager>.I.achievementIconLifetime;
        }
        if (type == "onetime")
        {
            stringTemp = "One Run " + ALRORIOSingleton<AchievementManager>.I.playerScoreOneRun.ToString();
            gameObject.GetComponent<MenuText>().Style.normal.background = ALRORIOSingleton<AchievementManager>.I.achievementIconOneRun;
        }

        gameObject.GetComponent<MenuText>().Text = stringTemp;

        SoundManager.Instance.PlayWoosh();

        StartCoroutine(blinkNotification());
    }

    private IEnumerator blinkNotification()
    {
        gameObject.GetComponent<MenuText>().enabled = true;
        // WaitForSeconds counts scaled time, so setting Time.timeScale to 0 keeps the notice on
        // screen.
        yield return new WaitForSeconds(2);
        gameObject.GetComponent<MenuText>().enabled = false;
        this.showIcon = false;
    }

}
