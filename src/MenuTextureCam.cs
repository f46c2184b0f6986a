using UnityEngine;

/// <summary>
/// Marks the screen area where a camera shows; the camera draws it, so nothing is drawn here.
/// </summary>
public class MenuTextureCam : MenuControl
{
    public override void Draw()
    {
    }
}
