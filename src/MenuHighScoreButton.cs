/*
 * Clicking asks the MenuHighScores singleton to fetch scores.
 */
using UnityEngine;

public class MenuHighScoreButton : MenuButton {

    public override void OnClick()
    {
        ALRORIOSingleton<MenuHighScores>.I.getScores();
    }

    public override void OnMouseOver()
    {
    }
}
