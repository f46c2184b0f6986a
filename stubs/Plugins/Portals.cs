// Stand-ins for the web-portal SDKs: each call is only logged.
using UnityEngine;

public class Kiz10ApiManager
{
    public enum Achievement { UNLOCK_LEVEL }

    public static readonly Kiz10ApiManager I = new Kiz10ApiManager();

    public void UnlockAchievement(string name, int value)
    {
        Debug.Log("Kiz10 portal: achievement " + name + " = " + value);
    }

    public void SubmitScore(string name, int score)
    {
        Debug.Log("Kiz10 portal: score " + name + " = " + score);
    }
}

public class IdNetManager
{
    public static readonly IdNetManager I = new IdNetManager();

    public string AppPrefix = "idnet_";

    /// <summary>
    /// The key under which this app's data is kept.
    /// </summary>
    public string GetAppKey(string key)
    {
        return AppPrefix + key;
    }
}
