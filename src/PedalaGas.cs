using UnityEngine;

/// <summary>
/// Pedal gas (right control pedal).
/// </summary>
public class PedalaGas : Pedala
{
    /// <summary>
    /// PedalaRikverc reads this instance's Position.x when placing itself.
    /// </summary>
    public static Pedala I;

    public void Awake()
    {
        I = this;
    }
}
