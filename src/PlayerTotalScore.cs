/*
 * Each OnGUI pass shows the stored total player score in this object's MenuText.
 */
using UnityEngine;

public class PlayerTotalScore : MonoBehaviour {

    public PlayerTotalScore()
    {
    }

    void OnGUI()
	{
		MenuText menuTextElement = gameObject.GetComponent<MenuText>();

		int totalScore = ALRORIOSingleton<ShopPrefsManager>.I.getTotalPlayerScore();

		menuTextElement.Text = totalScore.ToString();
    }
}
