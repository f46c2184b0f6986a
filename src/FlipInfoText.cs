/*
 * Shows or hides a message on this object's MenuText, which starts hidden. ShowFlipToggle sets the
 * text and runs a coroutine that enables the label or disables it.
 */
using UnityEngine;
using System.Collections;

public class FlipInfoText : ALRORIOSingleton<FlipInfoText> {

    // Use this for initialization
    public void Start()
    {
        gameObject.GetComponent<MenuText>().enabled = false;
    }

    public void ShowFlipToggle(string str, bool state, int duration, bool autooff)
    {
        StartCoroutine(flipToggle(str,state,duration,autooff));
    }

    IEnumerator flipToggle(string str, bool state,int duration,bool autooff)
    {
        gameObject.GetComponent<MenuText>().Text = str;

        if (state == true)
        {
            gameObject.GetComponent<MenuText>().enabled = true;
            yield return new WaitForSeconds(duration);
            // The two waits run back to back, so with duration 3 the text disappears 6 seconds
            // after the call; without autooff it stays visible until a later call hides it.
            if (autooff == true)
            {
                yield return new WaitForSeconds(duration);
                gameObject.GetComponent<MenuText>().enabled = false;
            }
        }
        else
        {
            gameObject.GetComponent<MenuText>().enabled = false;
        }
    }
}
