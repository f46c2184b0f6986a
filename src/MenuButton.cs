using UnityEngine;

public abstract class MenuButton : MenuControl
{
    [Header("Background")]
    public Texture2D Background;
    public Texture2D BackgroundTap;
    public Texture2D BackgroundHover;

    [Multiline]
    public string Text;

    public override void Init()
    {
        base.Init();
        Style.active.background = BackgroundTap;
    }

    /// <summary>
    /// The pointer over the button calls OnMouseOver before it is drawn; a click calls OnClick.
    /// </summary>
    public override void Draw()
    {
        Rect rect = Menu.TransformRect(Position, Alignment);
        Style.normal.background = Background;

        if (rect.Contains(Event.current.mousePosition))
            OnMouseOver();

        if (GUI.Button(rect, Text, Style))
            OnClick();
    }

    public abstract void OnClick();

    /// <summary>
    /// Shows the hover background while the pointer is over the button.
    /// </summary>
    public virtual void OnMouseOver()
    {
        if (BackgroundHover != null)
            Style.normal.background = BackgroundHover;
    }
}
