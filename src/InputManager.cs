/*
 * Holds the scene's ControlType for other code to read through I.
 */
using UnityEngine;

public class InputManager : ALRORIOSingleton<InputManager>
{
    public ControlType ControlType;
}
