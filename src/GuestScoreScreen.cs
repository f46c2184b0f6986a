/*
 * Counts the total score up in the MenuText on this object, one frame at a time, then writes the
 * round score as the final three-digit text.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the final score.
/// </summary>
public class GuestScoreScreen : ALRORIOSingleton<GuestScoreScreen>
{
    MenuText scoreLabel;
    public void UpdateGUI()
    {
        if (scoreLabel == null)
            scoreLabel = gameObject.GetComponent<MenuText>();
        StartCoroutine(CR_ShowFinalScore());
    }

    IEnumerator CR_ShowFinalScore()
    {
        float amount = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.TotalScore;
        float current = 0;
        while (amount > 0.5f)
        {
            yield return new WaitForEndOfFrame();

            // Each frame moves 2% of what remains, so 100 first shows 002, then 004; a score of
            // 0.5 or less skips the loop entirely.
            float add = amount * 0.02f;
            current += add;
            amount -= add;
            string postGameLabelNewText = current.ToString("000");
            if (postGameLabelNewText != scoreLabel.Text)
                scoreLabel.Text = postGameLabelNewText;
        }
        scoreLabel.Text = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.RoundScore.ToString("000");
    }
}
