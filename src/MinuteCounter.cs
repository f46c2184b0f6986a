using UnityEngine;

/// <summary>
/// The round's time left, counted down while the round runs and shown as m:ss.
/// </summary>
public class MinuteCounter : ALRORIOSingleton<MinuteCounter>
{
    public float Seconds = 120;

    void Update()
    {
        if (ALRORIOSingleton<GameManager>.I.GameRunning)
            Seconds = Mathf.Max(0, Seconds - Time.deltaTime);

        int whole = (int)Seconds;
        gameObject.GetComponent<MenuText>().Text = whole / 60 + ":" + (whole % 60).ToString("00");
    }

    public void AddCollectableTime()
    {
        Seconds += ALRORIOSingleton<GameManager>.I.collectValue;
    }

    public void AddCollectableTimeOverride(int value)
    {
        Seconds += value;
    }
}
