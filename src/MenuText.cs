/*
 * Draws Text as a GUI label in its rect, scaled from the design resolution.
 */
using UnityEngine;

public class MenuText : MenuControl
{
    [Multiline]
    public string Text;

    public override void Draw()
    {
        GUI.Label(Menu.TransformRect(Position, Alignment), Text, Style);
    }
}
