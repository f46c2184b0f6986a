/*
 * On start, copies the scene name stored in ShopPrefsManager into this object's SplashLoading,
 * which then loads that scene.
 */
using UnityEngine;

public class SceneLoadOverride : MonoBehaviour {

    private string loadingSceneName;
	// Use this for initialization
	void Start () {
        loadingSceneName = ALRORIOSingleton<ShopPrefsManager>.I.getSceneToLoad();
        gameObject.GetComponent<SplashLoading>().SceneToLoad = loadingSceneName;
	}
}
