/*
 * Shows or hides a message on this object's MenuText, starting hidden; ShowFlipToggle sets the
 * text and starts a coroutine that enables or disables the label.
 */
using UnityEngine;
using System.Collections;

public class GasInfoText : ALRORIOSingleton<GasInfoText> {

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
            // With autooff this wait is followed by a second one of the same length, so duration 2
            // keeps the label on for 4 seconds; a false state hides it at once.
            yield return new WaitForSeconds(duration);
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
