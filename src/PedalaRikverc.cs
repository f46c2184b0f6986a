/*
 * Reverse pedal that registers itself statically and places itself by control type: x = 40 for
 * buttons, otherwise 220 left of the gas pedal.
 */
using UnityEngine;

/// <summary>
/// Pedal (reverse button).
/// </summary>
public class PedalaRikverc : Pedala
{
    public static PedalaRikverc I;

    public void Awake()
    {
        I = this;
    }

    float x;
    public override void Init()
    {
        base.Init();
        x = Position.x;
        ControlTypeChanged();
    }

    public void ControlTypeChanged()
    {
        if (ALRORIOSingleton<InputManager>.I.ControlType == ControlType.Button)
            Position.x = 40;
        else
            Position.x = PedalaGas.I.Position.x - 220;
        
        // Recomputed here because base Init built ScreenPosition from the earlier Position.
        ScreenPosition = Menu.TransformRect(Position, Alignment);
    }
}
