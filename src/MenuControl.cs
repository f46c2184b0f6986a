using UnityEngine;

/// <summary>
/// Base of everything a menu screen draws.
/// </summary>
public abstract class MenuControl : MonoBehaviour
{
    public Rect Position;
    public TextAnchor Alignment = TextAnchor.UpperLeft;
    public GUIStyle Style = new GUIStyle();

    [HideInInspector]
    public Menu Menu;

    public virtual void Init()
    {
    }

    public abstract void Draw();
}
