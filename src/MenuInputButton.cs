/*
 * Concrete text-entry control; click and hover do nothing, so all behaviour comes from
 * MenuButtonInput.
 */
using UnityEngine;

public class MenuInputButton : MenuButtonInput
{

    public override void OnClick()
    {

    }

    public override void OnMouseOver()
    {
    }
}
