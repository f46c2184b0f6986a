/*
 * Once on start, appends an achievement figure to this object's MenuText label.
 * selectedAchievement chooses the figure: a flip bonus count, the lifetime score against bonus
 * thresholds, the reached distance bonus for sceneIndex, or the best single run with its score for
 * sceneIndex.
 */
using UnityEngine;

public class MenuAchievementInfo : MonoBehaviour {

    public enum Achievement { BackFlip, FrontFlip, AllTimeScore, Distance, OneTimeBestScore };
    public Achievement selectedAchievement;
    public int sceneIndex;

    // Use this for initialization
    void Start()
    {
        MenuText buttonText = gameObject.GetComponent<MenuText>();
        string achievementData = string.Empty;

        if (selectedAchievement == Achievement.BackFlip)
            achievementData = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentBackflipBonusData().ToString();

        if (selectedAchievement == Achievement.FrontFlip)
            achievementData = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentFrontflipBonusData().ToString();

        if (selectedAchievement == Achievement.AllTimeScore)
        {
            int score = ALRORIOSingleton<ShopPrefsManager>.I.getTotalPlayerScore();
            Debug.Log(score);

            // Takes the first entry the score reaches, so array order decides: with thresholds
            // 1000, 500 and a score of 700, the label gets "500 ( 700 )". An empty array leaves
            // the text blank.
            foreach (int value in ALRORIOSingleton<AchievementManager>.I.bonusLifetimePoints)
            {
                if (score >= value)
                {
                    achievementData = value.ToString() + " ( " + score + " )";
                    break;
                }
                else achievementData = "N/A ( " + score + " )";
            }
        }

        if (selectedAchievement == Achievement.Distance)
        {
            // The stored value counts reached distance tiers: a count of 2 shows
            // bonusDistances[1], and 0 shows "0".
            int tempindex = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentDistanceBonusTresholdData(sceneIndex) - 1;
            Debug.Log(tempindex);

            if (tempindex < 0)
                achievementData = "0";
            else
            achievementData = ALRORIOSingleton<AchievementManager>.I.bonusDistances[tempindex].ToString();
        }

        if (selectedAchievement == Achievement.OneTimeBestScore)
            achievementData = ALRORIOSingleton<ShopPrefsManager>.I.getBestOneRun(sceneIndex).ToString() + " ( " + ALRORIOSingleton<ShopPrefsManager>.I.getBestOne(sceneIndex).ToString() + " )";

        buttonText.Text = buttonText.Text + " " + achievementData;
    }
}
