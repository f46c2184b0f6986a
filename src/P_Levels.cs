/*
 * Holds the game scene's camera, start and level-data references; UpdateAllLevelGui loads level
 * CurrentLevelCnt from the level data, counts the CollectObjects then in the scene into
 * totalLevelCoins and labels the HUD.
 */
using UnityEngine;

public class P_Levels : ALRORIOSingleton<P_Levels>
{
    [Header("Scene")]
    public Transform startingPosition;
    public GameObject mainCamera;
    public GameObject vehicleSelectionCamera;
    public MenuText levelLabel;

    [Header("Levels")]
    public TalreliaLevelEditorData levels;
    public int CurrentLevelCnt;

    [Header("Debug Data")]
    public int totalLevelCoins;

    public int CurrentLevelNum
    {
        get { return levels.CurrentLevelNum; }
    }

    public Level GetCurrentLevelData()
    {
        return levels.CurrentLevel;
    }

    /// <summary>
    /// Loads level CurrentLevelCnt (1-based); every pickup in it counts as a coin to collect.
    /// </summary>
    public void UpdateAllLevelGui()
    {
        levels.LoadLevel(CurrentLevelCnt);
        totalLevelCoins = FindObjectsOfType<CollectObject>().Length;
        // The label takes its number from the level data, not from CurrentLevelCnt.
        levelLabel.Text = "Level " + CurrentLevelNum;
    }
}
