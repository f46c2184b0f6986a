/*
 * Passes direction to LeaderBoardListener.SwitchPage, which moves only on "prev" or "next"; any
 * other value reloads the current page.
 */
using UnityEngine;

public class PrevNextButton : MenuButton {

	[Header("Direction")]
	public string direction;

	public override void OnClick()
    {
		ALRORIOSingleton<LeaderBoardListener>.I.SwitchPage(direction);
    }

    public override void OnMouseOver()
    {
    }
}
