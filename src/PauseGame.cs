/*
 * On start, if the how-to status is below 1, waits one second and then sets Time.timeScale to 0,
 * freezing the game. Otherwise it hides the three targets and its own object.
 */
using UnityEngine;
using System.Collections;

public class PauseGame : MonoBehaviour {

    public string MoviePath;

    public GameObject target1;
    public GameObject target2;
    public GameObject target3;

    void Start()
    {
        if (ALRORIOSingleton<ShopPrefsManager>.I.getHowToStatus() < 1)
        {
            StartCoroutine(waitBit());
        }
        else
        {
            target2.SetActive(false);
            target1.SetActive(false);
            target3.SetActive(false);
            gameObject.SetActive(false);
        }		
    }

    public IEnumerator waitBit()
    {
        yield return new WaitForSeconds(1.0f);
        //show scene info // currently howto
        Time.timeScale = 0;
    }
}
