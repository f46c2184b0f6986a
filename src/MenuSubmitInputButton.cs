/*
 * Clicking reads the text from the MenuInputButton on inputField. A non-empty name is saved and
 * the SelectCar screen opens, while an empty one reopens the Player screen.
 */
using UnityEngine;

public class MenuSubmitInputButton : MenuButton
{
	public GameObject inputField;

	public override void OnClick()
	{
        string tempPlayerName = inputField.gameObject.GetComponent<MenuInputButton>().Text;

        if (tempPlayerName.Length > 0)
        {
            ALRORIOSingleton<ShopPrefsManager>.I.setPlayerName(tempPlayerName);
            Menu.Activate("SelectCar");
        }
        else
        Menu.Activate("Player");
	}

    public override void OnMouseOver()
    {
    }
}
