using UnityEngine;

public class CarSwitchButton : MenuButton {

	[Header("Direction")]
	public string direction;

	public override void OnClick()
    {
		// "Next" or "Prev", as SwitchCarMenu takes them.
		ALRORIOSingleton<InfiniteManagerMenu>.I.SwitchCarMenu(direction);
    }

    public override void OnMouseOver()
    {
    }
}
