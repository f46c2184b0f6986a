/*
 * Counts the round score up in the MenuText on this object: UpdateGUI caches the label once, then
 * starts a coroutine that raises the shown number every frame.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the final score.
/// </summary>
public class FinalScoreScreen : ALRORIOSingleton<FinalScoreScreen>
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
        float amount = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.RoundScore;
        float current = 0;
        while (amount > 0.5f)
        {
            yield return new WaitForEndOfFrame();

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
