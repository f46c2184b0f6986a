using UnityEngine;

/// <summary>
/// Control cursor left part.
/// </summary>
public class ControlCursorLeft : Pedala
{
    /// <summary>
    /// Typed as the Pedala base and set by whichever instance woke last.
    /// </summary>
    public static Pedala I;

    public void Awake()
    {
        I = this;
    }
}
