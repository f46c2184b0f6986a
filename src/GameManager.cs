/*
 * Runs a round: StartGame opens the HUD, keeps only the selected car active, puts it at the start
 * and sets GameRunning, which MinuteCounter needs before it counts down. OnWin clears GameRunning,
 * stores the round in ShopPrefsManager, posts the score to the leaderboard and refreshes whichever
 * score screens exist. The collectible and HUD fields are scene settings that other components
 * read.
 */
using UnityEngine;

public class GameManager : ALRORIOSingleton<GameManager>
{
    [Header("Collectibles")]
    public bool UseCollectibles = true;
    public bool collectForHealth;
    public bool collectForScore;
    public bool collectForTime;
    public int collectValue;
    public bool CanTriggerLevelEnd = true;

    [Header("HUD")]
    public float gasPerSecondValue;
    public MenuText gasPerSecondLabel;

    [Header("Debug Data")]
    public int collectableLevelScore;
    public bool GameRunning;

    public void StartGame()
    {
        Menu.Instance.Activate("HUD");
        VehicleSelection selection = ALRORIOSingleton<VehicleSelection>.I;
        // Only the chosen car stays in the scene, so the camera and the triggers find that one.
        foreach (GameObject vehicle in selection.PlayableVehicles)
            vehicle.SetActive(vehicle == selection.SelectedVehicle);
        selection.PlaceVehicleAtStartingPosition();
        gasPerSecondLabel.Text = "Gas/sec: " + gasPerSecondValue;
        GameRunning = true;
    }

    /// <summary>
    /// Ends the round once: saves its results, sends the score and shows the score screens.
    /// </summary>
    public void OnWin()
    {
        // A second call returns here, so the results are saved and sent only once for each
        // StartGame.
        if (!GameRunning)
            return;
        GameRunning = false;

        ShopPrefsManager prefs = ALRORIOSingleton<ShopPrefsManager>.I;
        AchievementManager achievements = ALRORIOSingleton<AchievementManager>.I;
        // RoundScore is truncated, so 57.9 becomes 57; ReferenceManager.RefreshRefrences must have
        // run for the selected car, or scoreSystem is null here.
        int score = (int)ALRORIOSingleton<ReferenceManager>.I.scoreSystem.RoundScore;
        int sceneIndex = prefs.getCurrentGameSceneIndex();

        prefs.updateTotalPlayerScore(score);
        prefs.UpdatePlayerCash(achievements.distanceRewardsForThisRound, "add");
        prefs.setBestLast((int)achievements.passedDistance);
        // Only a strictly higher score replaces the scene's best; a tie keeps the old one.
        if (score > prefs.getBestOne(sceneIndex))
            prefs.setBestOne(score, sceneIndex);
        ALRORIOSingleton<LeaderBoardListener>.I.setScores(score, prefs.getPlayerName());

        Menu.Instance.Activate("GameFinished");
        if (ScoreScreen.I != null)
            ScoreScreen.I.UpdateGUI();
        if (FinalScoreScreen.I != null)
            FinalScoreScreen.I.UpdateGUI();
        if (GuestScoreScreen.I != null)
            GuestScoreScreen.I.UpdateGUI();
        if (IdNetScoreScreen.I != null)
            IdNetScoreScreen.I.UpdateGUI();
    }
}
