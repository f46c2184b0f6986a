/*
 * Abstract base for a menu text-entry control. Init prefills Text with the saved player name when
 * one exists and sets font sizes. Each Draw shows a GUI.TextField that writes the typed text back
 * into Text, limited to 10 characters.
 */
using UnityEngine;

public abstract class MenuButtonInput : MenuControl
{
    public Vector2 ContentOffset;

    [Header("Background")]
    public Texture2D Background;
    public Texture2D BackgroundTap;
    public Texture2D BackgroundHover;

    [Header("Content")]
    public TextAnchor TextAnchor = TextAnchor.MiddleCenter;
    public Color TextColor = Color.white;
    public int TextSize = 75;

	public GUIStyle inputStyle = new GUIStyle();
	
    [Multiline]
    public string Text;

	
    public override void Init()
    {
        base.Init();
		
		if (ALRORIOSingleton<ShopPrefsManager>.I.getPlayerName() != string.Empty)
        	Text = ALRORIOSingleton<ShopPrefsManager>.I.getPlayerName();

		// inputStyle gets a fixed size of 50; TextSize only sizes the base Style.
		inputStyle.fontSize = 50;    
        Style.fontSize = TextSize;
    }

    public override void Draw()
    {
        OnDraw();
    }

    public abstract void OnClick();
    public abstract void OnMouseOver();

    public virtual void OnDraw()
    {
        Text = GUI.TextField(Position,Text,10,inputStyle);
            
    }
}
