/*
 * Start hides the MenuText on this object; each ShowPickupToggle call runs a coroutine that sets
 * its text, then shows or hides it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Same toggle as FlipInfoText, for pickup messages.
/// </summary>
public class PickupText : ALRORIOSingleton<PickupText> {

    public void Start()
    {
        gameObject.GetComponent<MenuText>().enabled = false;
    }

    public void ShowPickupToggle(string str, bool state, int duration, bool autooff)
    {
        StartCoroutine(pickupToggle(str,state,duration,autooff));
    }

    IEnumerator pickupToggle(string str, bool state,int duration,bool autooff)
    {
        gameObject.GetComponent<MenuText>().Text = str;

        if (state == true)
        {
            gameObject.GetComponent<MenuText>().enabled = true;
            yield return new WaitForSeconds(duration);
            // With autooff the text hides after two waits, so a duration of 2 shows it for 4
            // seconds; otherwise it stays until another call hides it.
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
