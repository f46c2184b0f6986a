/*
 * Each OnGUI pass sets the greeting on this object's MenuActivationButton from the stored player
 * name, with a generic greeting when the name is empty.
 */
using UnityEngine;

public class MainMenuPlayerName : MonoBehaviour {

    void OnGUI()
    {
        MenuActivationButton buttonText = gameObject.GetComponent<MenuActivationButton>();

        string playerName = ALRORIOSingleton<ShopPrefsManager>.I.getPlayerName();

        if (playerName != string.Empty)
            buttonText.Text = "Hello, " + playerName + "!";
            else
            buttonText.Text = "Hello, player!";
    }
}
