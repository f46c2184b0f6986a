using UnityEngine;
using System.Collections;

public class SplashLoading : MonoBehaviour {

    public string SceneToLoad;
    public float Delay = 2f;

    void Start()
    {
        StartCoroutine(load());
    }

    /// <summary>
    /// SceneToLoad is read after the wait, so SceneLoadOverride can still set it.
    /// </summary>
    IEnumerator load()
    {
        yield return new WaitForSeconds(Delay);
        Application.LoadLevel(SceneToLoad);
    }
}
