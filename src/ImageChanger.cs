/*
 * Cycles the background and tap image of every MoreGamesImageMenu under the menu through textures,
 * one step each changePeriod seconds, calling Init so each menu applies the new image.
 */
using UnityEngine;

public class ImageChanger : MonoBehaviour {
    public float changePeriod = 5f;

    public string folder = @"Graphics/MoreGames";

    public Texture2D[] textures;
    private float nextActionTime;
    /// <summary>
    /// Starting at -1 makes the first change show textures[0].
    /// </summary>
    private int current = -1;

    private void Update()
    {
        if (Time.time > this.nextActionTime)
        {
            this.nextActionTime += this.changePeriod;
            if (++this.current >= this.textures.Length)
            {
                this.current = 0;
            }

            var menus = Menu.Instance.gameObject.GetComponentsInChildren<MoreGamesImageMenu>();
            foreach ( var menu in menus )
            {
                menu.Background = this.textures[this.current];
                menu.BackgroundTap = menu.Background;
                menu.Init();
            }
        }
    }
}
