using UnityEngine;

/// <summary>
/// Each child object is a screen; one is shown at a time and its enabled controls are drawn.
/// </summary>
public class Menu : MonoBehaviour
{
    public static Menu Instance;

    /// <summary>
    /// Control positions are given for this resolution and scaled to the screen.
    /// </summary>
    public static Vector2 DesignResolution = new Vector2(1920, 1080);

    [Header("Debug Data")]
    public GameObject ActiveMenuScreen;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Opens the first screen, or "SelectCar" in the main menu when the game asked to skip the main
    /// screen.
    /// </summary>
    void Start()
    {
        foreach (MenuControl control in GetComponentsInChildren<MenuControl>(true))
        {
            control.Menu = this;
            control.Init();
        }

        if (Application.loadedLevel == 1 && ALRORIOSingleton<ShopPrefsManager>.I.getMainMenuOverrideStatus() == 1)
        {
            ALRORIOSingleton<ShopPrefsManager>.I.setMainMenuOverrideStatus(0);
            Activate("SelectCar");
        }
        else
            Activate(transform.GetChild(0).name);
    }

    public void Activate(string screenName)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject screen = transform.GetChild(i).gameObject;
            screen.SetActive(screen.name == screenName);
            if (screen.name == screenName)
                ActiveMenuScreen = screen;
        }
    }

    void OnGUI()
    {
        foreach (MenuControl control in ActiveMenuScreen.GetComponentsInChildren<MenuControl>())
        {
            if (control.enabled)
                control.Draw();
        }
    }

    /// <summary>
    /// Scales a design-resolution rect to the screen and keeps it at the side its alignment names:
    /// a right-aligned rect stays as far from the right edge.
    /// </summary>
    public static Rect TransformRect(Rect rect, TextAnchor alignment)
    {
        float scale = Mathf.Min(Screen.width / DesignResolution.x, Screen.height / DesignResolution.y);
        int column = (int)alignment % 3;
        int row = (int)alignment / 3;

        return new Rect((Screen.width - DesignResolution.x * scale) * column / 2 + rect.x * scale,
            (Screen.height - DesignResolution.y * scale) * row / 2 + rect.y * scale,
            rect.width * scale, rect.height * scale);
    }
}
