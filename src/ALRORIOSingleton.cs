using UnityEngine;

/// <summary>
/// One instance a scene: I is the instance that woke last, or else the one found in the scene.
/// </summary>
public class ALRORIOSingleton<T> : MonoBehaviour where T : ALRORIOSingleton<T>
{
    private static T instance;

    public static T I
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<T>();
            return instance;
        }
    }

    protected virtual void Awake()
    {
        instance = (T)this;
    }
}
