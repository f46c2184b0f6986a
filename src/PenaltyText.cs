/*
 * Shows the penalty MenuText for three seconds per ShowPenalty call; the text starts hidden.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Shows score penalty text.
/// </summary>
public class PenaltyText : ALRORIOSingleton<PenaltyText>
{
    public void Start()
    {
        gameObject.GetComponent<MenuText>().enabled = false;
    }

    public void ShowPenalty()
    {
        // Stopping first restarts the three-second window, so an earlier run cannot hide the text
        // early.
        StopAllCoroutines();
        StartCoroutine(penalty());
    }

    private IEnumerator penalty()
    {
        gameObject.GetComponent<MenuText>().enabled = true;
        yield return new WaitForSeconds(3);
        gameObject.GetComponent<MenuText>().enabled = false;
    }
}
