/*
 * Shows the total score with a per-frame count-up and a description saying whether it beats the
 * level's stored old score. UpdateGUI caches the label and starts the coroutine.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the final score.
/// </summary>
public class IdNetScoreScreen : ALRORIOSingleton<IdNetScoreScreen>
{
    MenuText scoreLabel;
	public MenuText descriptionLabel;
    public void UpdateGUI()
    {
        if (scoreLabel == null)
            scoreLabel = gameObject.GetComponent<MenuText>();
        StartCoroutine(CR_ShowFinalScore());
    }


    IEnumerator CR_ShowFinalScore()
    {
        float amount = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.TotalScore;
		// The stored value is read from PlayerPrefs under an app key built from the current level
		// number, defaulting to 0 when absent.
		int oldLevelScore = PlayerPrefs.GetInt(IdNetManager.I.GetAppKey("level_" + ALRORIOSingleton<P_Levels>.I.CurrentLevelNum + "_OLD"), 0);
		// Only a strictly greater stored score gives the "not best" text; an equal score counts as
		// best.
		if (oldLevelScore > amount)
			descriptionLabel.Text = "Not your best result, total score will not be increased. \nTry again for better score!";
		else
			descriptionLabel.Text = "Excelent! This is your best result so far! \nTry again for even better score!";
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
