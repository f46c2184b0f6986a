using UnityEngine;


/// <summary>
/// Pedala je MenuTexture, vendar je spremenjen draw, da ne rise (sicer je pa ok)
/// </summary>
public abstract class Pedala : MenuTexture
{
    [Header("Not saved")]
    public bool AlphaWhenNotPressed = true;
    public float AlphaWhenNotPressedValue = 0.65f;
    public float AlphaWhenPressedValue = 1f;
    public bool BeingHeld = false;

    protected Rect ScreenPosition;

    public override void Init()
    {
        base.Init();
        // The screen rect is cached here, so code that moves Position must recompute it.
        ScreenPosition = Menu.TransformRect(Position, Alignment);
    }

    public bool IsPressed()
    {
        return BeingHeld;
    }

    /// <summary>
    /// Empty, so the button draws nothing but still keeps its screen rect.
    /// </summary>
    public override void Draw()
    {
    }
}
