/*
 * Plays whole rounds of the level scenes and checks what the round end saves, sends and shows, and
 * what Restart reloads. The round-end test starts the leaderboard server before Game.Start so that
 * the score upload reaches it.
 */
using System;
using UnityEngine;
using Xunit;

public class RoundTests
{
    [Fact]
    public void RoundEndSavesTheResultsSendsTheScoreAndShowsIt()
    {
        using LeaderboardServer server = Game.Leaderboard(Scenes.AuthKey);
        Game.Start();
        Game.Prefs.setPlayerName("Ann");
        Game.Prefs.updateTotalPlayerScore(100);
        // A stored value of 1000 under this app key is written before the level loads, and the
        // results then report Not your best result.
        PlayerPrefs.SetInt(IdNetManager.I.GetAppKey("level_1_OLD"), 1000);
        Game.Load(3);
        Game.Do("click Close", "drive 111", "wait 6");
        Assert.Equal(120, Game.Prefs.getTotalPlayerScore());
        Assert.Equal(300, Game.Prefs.GetCurrentPlayerCash());
        Assert.Equal(108, Game.Prefs.getBestLast());
        Assert.Equal(20, Game.Prefs.getBestOne(0));
        Assert.Contains("Sent score", Engine.Log);
        Assert.DoesNotContain(Engine.Log, line => line.StartsWith("Kiz10"));
        string screen = Game.Screen();
        Assert.Contains("Round score:   020 / 20\nFinal score:   020\nGuest score:   020\nPortal score:   020\nNot your best result", screen);
        // A second OnWin after the round has ended must leave the total at 120, so the score is
        // not added twice.
        ALRORIOSingleton<GameManager>.I.OnWin();
        Assert.Equal(120, Game.Prefs.getTotalPlayerScore());
        Game.Do("click Continue");
        Assert.Equal("SelectCar", Game.ActiveScreen);
        Game.Open("Highscores");
        Assert.Contains("1   Ann   20", Game.Screen());
    }

    [Fact]
    public void RestartPlaysTheSameSceneAgain()
    {
        Game.Start();
        Game.Prefs.setCurrentGameSceneIndex(1);
        Game.Load(4);
        Game.Do("click Close", "drive 111", "click Restart");
        Assert.Equal("Desert", Application.loadedLevelName);
        Assert.True(ALRORIOSingleton<GameManager>.I.GameRunning);
    }

    [Fact]
    public void WebBuildReportsUnlocksAndRoundScoresToThePortal()
    {
        // The platform variable is set before Start so the level runs as the web build, and it is
        // cleared in finally so later tests run without it.
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", "WebGLPlayer");
        try
        {
            Game.Start(3);
            Game.Do("click Close", "drive 111", "wait 1");
            Assert.Contains("Kiz10 portal: achievement UNLOCK_LEVEL1 = 1", Engine.Log);
            Assert.Contains("Kiz10 portal: score TOTALROUNDSCORE = 20", Engine.Log);
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
        }
    }
}
