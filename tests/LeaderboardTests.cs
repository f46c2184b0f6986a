/*
 * Checks the highscores table and the key check against the local leaderboard server that
 * Game.Leaderboard starts; it is created before Game.Start because only scenes built after that
 * call use its address, and the using declaration stops it when the test ends.
 */
using System;
using UnityEngine;
using Xunit;

public class LeaderboardTests
{
    [Fact]
    public void HighscoresTablePagesThroughTheScores()
    {
        using LeaderboardServer server = Game.Leaderboard(Scenes.AuthKey);
        Game.Start();
        // The four scores go in out of order, and the table must show them from highest to lowest,
        // three rows a page, with dashes filling the empty rows.
        foreach (var (user, score) in new[] { ("ann", 40), ("bob", 10), ("cy", 30), ("dee", 20) })
            ALRORIOSingleton<LeaderBoardListener>.I.setScores(score, user);
        Game.Load(1);
        Game.Do("click Highscores");
        string screen = Game.Screen();
        Assert.Contains("1   ann   40\n2   cy   30\n3   dee   20\n[Next]", screen);
        Game.Do("click Next");
        Assert.Contains("4   bob   10\n5   -   -\n6   -   -\n[Previous]\n", Game.Screen());
        Game.Do("click Log top 10");
        Assert.Contains("Loaded following JSON string: [{\"user\":\"ann\",\"score\":40},{\"user\":\"cy\",\"score\":30},{\"user\":\"dee\",\"score\":20},{\"user\":\"bob\",\"score\":10}]", Engine.Log);
    }

    [Fact]
    public void AWrongKeyIsRefused()
    {
        using LeaderboardServer server = Game.Leaderboard("another-key");
        Game.Start();
        Assert.Contains("ERROR: 403 Forbidden...", Engine.Log);
        ALRORIOSingleton<LeaderBoardListener>.I.setScores(10, "ann");
        Game.Do("wait 0.05");
        Assert.Contains("ERROR: wrong auth key", Engine.Log);
    }
}
