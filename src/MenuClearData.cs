/*
 * Clicking deletes all PlayerPrefs data and reloads the current scene, so its scripts start from
 * the cleared values.
 */
using UnityEngine;

public class MenuClearData : MenuButton {

    public override void OnClick()
    {
        PlayerPrefs.DeleteAll();

        Application.LoadLevel(Application.loadedLevelName);
    }

    public override void OnMouseOver()
    {

    }
}
