using UnityEngine;


/// <summary>
///     Placeholder marking the screen area of the car selection camera
/// </summary>
public class CarCameraPlaceholder : MenuTextureCam
{
    public void OnGUI()
    {
        // Draw order of this placeholder's GUI.
        GUI.depth = 1;
    }
}
