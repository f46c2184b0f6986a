using UnityEngine;

public class ScoreSystem : MonoBehaviour
{
    public float RoundScore;

    /// <summary>
    /// The saved total of all rounds.
    /// </summary>
    public int TotalScore
    {
        get { return ALRORIOSingleton<ShopPrefsManager>.I.getTotalPlayerScore(); }
    }
}
