/*
 * Shows the round score at the end of a round in the MenuText on this object: zero is written at
 * once, any other score is counted up by a coroutine that ends with the exact score.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the final score.
/// </summary>
public class ScoreScreen : ALRORIOSingleton<ScoreScreen>
{
    MenuText scoreLabel;
    public void UpdateGUI()
    {
        if (scoreLabel == null)
            scoreLabel = gameObject.GetComponent<MenuText>();

        // A zero score skips the coroutine, so no score is submitted for it.
        if (ALRORIOSingleton<ReferenceManager>.I.scoreSystem.RoundScore == 0)
        {
            scoreLabel.Text = "0";
        }
        else
        {
            StartCoroutine(CR_ShowFinalScore());
        }
    }

    IEnumerator CR_ShowFinalScore()
    {
        yield return new WaitForSeconds(0.1f);
        float amount = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.RoundScore;
		// On web platforms the score is submitted, truncated to an int, e.g. 123.9 becomes 123.
		if (Application.platform == RuntimePlatform.WebGLPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            int totalRoundScore = (int)amount;
			Kiz10ApiManager.I.SubmitScore("TOTALROUNDSCORE", totalRoundScore);
            Debug.Log("Kiz10API - score in one round " + totalRoundScore);
        }
        float current = 0;
        while (amount > 0.5f)
        {
            yield return new WaitForEndOfFrame();

            // Moves 5% of the remainder per frame, faster than the 2% used by the other score
            // screens; 100 shows 005, then 010.
            float add = amount * 0.05f;
            current += add;
            amount -= add;
            string postGameLabelNewText = current.ToString("000");
            if (postGameLabelNewText != scoreLabel.Text)
                scoreLabel.Text = postGameLabelNewText;
        }
		// When the level sets a minimum, the label reads e.g. "123 / 200".
		if (ALRORIOSingleton<P_Levels>.I.GetCurrentLevelData().MinScoreToPass != 0)
		{
			scoreLabel.Text = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.RoundScore.ToString("000") + 
				" / " + ALRORIOSingleton<P_Levels>.I.GetCurrentLevelData().MinScoreToPass ;
		}
		else
		{
			scoreLabel.Text = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.RoundScore.ToString("000");
		}
    }
}
