/*
 * Draws Texture stretched over its rect, scaled and aligned like the other controls.
 */
using UnityEngine;

public class MenuTexture : MenuControl
{
    public Texture2D Texture;

    public override void Draw()
    {
        GUI.DrawTexture(Menu.TransformRect(Position, Alignment), Texture);
    }
}
