/*
 * Tests the menu scene through clicks, typing and writes to prefs, checking the active screen, the
 * screen text and the saved values. Game.Start with no argument opens scene 1, the menu, on an
 * empty save. Where a saved value is only read when the menu is built, the test writes it and
 * calls Game.Load(1) again; where a label updates by itself, the screen is read without reloading.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashOpensTheMainMenu()
    {
        Game.Start(0);
        Assert.Equal("0_splash", Application.loadedLevelName);
        Game.Do("wait 2");
        // Within two seconds the splash hands over to the menu, and the screen dump begins with
        // the scene name and the active screen.
        Assert.StartsWith("== 2_menu / Main", Game.Screen());
    }

    [Fact]
    public void GreetingUsesTheSavedName()
    {
        Game.Start();
        Assert.Contains("[Hello, player!]", Game.Screen());
        Game.Prefs.setPlayerName("Ann");
        Assert.Contains("[Hello, Ann!]", Game.Screen());
    }

    [Fact]
    public void PlayAsksForANameFirst()
    {
        Game.Start();
        Game.Do("click Play");
        Assert.Equal("Player", Game.ActiveScreen);
        // The name is saved and the menu reloaded, so the second Play skips the name screen.
        Game.Prefs.setPlayerName("Ann");
        Game.Load(1);
        Game.Do("click Play");
        Assert.Equal("SelectCar", Game.ActiveScreen);
    }

    [Fact]
    public void NameEntryKeepsTenCharactersAndRefusesAnEmptyName()
    {
        Game.Start();
        // A bare type submits an empty name, which keeps the Player screen open and leaves the
        // saved name empty.
        Game.Do("click Play", "type", "click OK");
        Assert.Equal("Player", Game.ActiveScreen);
        Assert.Equal("", Game.Prefs.getPlayerName());
        // The long name is cut to its first ten characters and keeps the trailing space, giving
        // "Alexander ".
        Game.Do("type Alexander the Great", "click OK");
        Assert.Equal("SelectCar", Game.ActiveScreen);
        Assert.Equal("Alexander ", Game.Prefs.getPlayerName());
        Game.Load(1);
        Assert.Equal("Alexander ", Game.Get<MenuInputButton>("NameField").Text);
    }

    [Fact]
    public void CarScreenBrowsesCarsAndShowsTheCarCamera()
    {
        Game.Start();
        Camera carCamera = Game.Get<Camera>("CarCamera");
        Assert.False(carCamera.enabled);
        // At rest the car camera is off and draws from x 1/32 of the screen at depth 1, compared
        // to four decimals.
        Assert.Equal(1 / 32f, carCamera.rect.x, 4);
        Assert.Equal(1, carCamera.depth);
        Game.Prefs.setPlayerName("Ann");
        // Two Next car clicks reach the truck and turn the camera on, aimed at ShowCar1; two
        // Previous car clicks go back to the jeep.
        Game.Do("click Play", "click Next car", "click Next car");
        Assert.Contains("Truck\nHeavy, climbs anything.\n$300", Game.Screen());
        Assert.True(carCamera.enabled);
        Assert.Equal("ShowCar1", Game.Get<SmoothLookAt>("CarCamera").target.name);
        Game.Do("click Previous car", "click Previous car");
        Assert.Contains("Jeep", Game.Screen());
    }

    [Fact]
    public void LockedCarIsBoughtOnlyWhenTheCashCoversIt()
    {
        Game.Start();
        Game.Prefs.setPlayerName("Ann");
        // With 299 cash, Select keeps the car screen and the flag stays 0; one more dollar lets
        // the purchase go through, taking all 300, setting the flag to 1 and selecting car 1.
        Game.Prefs.UpdatePlayerCash(299, "add");
        Game.Do("click Play", "click Next car", "click Select");
        Assert.Equal("SelectCar", Game.ActiveScreen);
        Assert.Equal(0, Game.Prefs.isCurrentCarLocked(1));
        Game.Prefs.UpdatePlayerCash(1, "add");
        Game.Do("click Select");
        Assert.Equal("Upgrades", Game.ActiveScreen);
        Assert.Equal(0, Game.Prefs.GetCurrentPlayerCash());
        Assert.Equal(1, Game.Prefs.isCurrentCarLocked(1));
        Assert.Equal(1, Game.Prefs.getCurrentSelectedCarIndex());
    }

    [Fact]
    public void UpgradeIsBoughtAtTheCarsPriceUntilTheLastLevel()
    {
        Game.Start();
        Game.Prefs.setCurrentSelectedCarIndex(1);
        Game.Prefs.UpdatePlayerCash(400, "add");
        Game.Open("Upgrades");
        // The Engine levels cost 125 and then 187, 312 in all, which leaves 88 of 400, too little
        // for Grip at 125. At level 2 of 3 the button already reads max, and clicking it changes
        // neither the level nor the cash.
        Game.Do("click Engine 1/3: $125", "click Engine 2/3: $187");
        Assert.Equal(2, Game.Prefs.getCurrentUpgradeLevel(2, 1));
        Assert.Equal(88, Game.Prefs.GetCurrentPlayerCash());
        Game.Do("click Grip 1/3: $125");
        Assert.Equal(0, Game.Prefs.getCurrentUpgradeLevel(3, 1));
        Game.Prefs.UpdatePlayerCash(1000, "add");
        Assert.Contains("[Engine 3/3: max]", Game.Screen());
        Game.Do("click Engine 3/3: max");
        Assert.Equal(2, Game.Prefs.getCurrentUpgradeLevel(2, 1));
        Assert.Equal(1088, Game.Prefs.GetCurrentPlayerCash());
    }

    [Fact]
    public void LockedSceneIsBoughtAndAnUnlockedOnePlaysThroughTheLoadingScene()
    {
        Game.Start();
        Game.Prefs.UpdatePlayerCash(199, "add");
        Game.Open("Scenes");
        // Newlines are swapped for slashes so the two unlock lines can be matched as one string.
        Assert.Contains("Unlock this level at: 100m / Unlock next level at: 100m", Game.Screen().Replace("\n", " / "));
        // At 199 the 200 price is refused; after one more dollar the buy succeeds and takes all
        // the cash.
        Game.Do("click Desert: $200");
        Assert.Equal(0, Game.Prefs.GetSceneUnlockStatus(1));
        Game.Prefs.UpdatePlayerCash(1, "add");
        Game.Do("click Desert: $200");
        Assert.Equal(1, Game.Prefs.GetSceneUnlockStatus(1));
        Assert.Equal(0, Game.Prefs.GetCurrentPlayerCash());
        // Clicking the unlocked scene loads 1_loading, which reaches Desert within a second and
        // saves scene index 1.
        Game.Do("click Desert");
        Assert.Equal("1_loading", Application.loadedLevelName);
        Game.Do("wait 1");
        Assert.Equal("Desert", Application.loadedLevelName);
        Assert.Equal(1, Game.Prefs.getCurrentGameSceneIndex());
    }

    [Fact]
    public void SavedUnlocksOpenScenesInTheMenu()
    {
        Game.Start();
        Game.Prefs.setSceneUnlockedStatus(1);
        Game.Load(1);
        Game.Open("Scenes");
        Assert.Contains("[Desert]", Game.Screen());
    }

    [Fact]
    public void CashAndTotalScoreLabelsShowTheSaves()
    {
        Game.Start();
        Game.Prefs.UpdatePlayerCash(250, "add");
        Game.Prefs.updateTotalPlayerScore(40);
        string screen = Game.Screen();
        Assert.Contains("[Current cash: $250]", screen);
        Assert.Contains("Total score:   40", screen);
    }

    [Fact]
    public void FinishedVideoPaysAndASkippedOneDoesNot()
    {
        Game.Start();
        // The ads result is set to Skipped only around the first click and cleared in finally, so
        // a failing assert cannot leave it set for later tests; the second click, with it unset,
        // pays 100.
        Environment.SetEnvironmentVariable("UNITY_ADS_RESULT", "Skipped");
        try
        {
            Game.Do("click Watch a video: +$100");
            Assert.Equal(0, Game.Prefs.GetCurrentPlayerCash());
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_ADS_RESULT", null);
        }
        Game.Do("click Watch a video: +$100");
        Assert.Equal(100, Game.Prefs.GetCurrentPlayerCash());
    }

    [Fact]
    public void NotificationOpensAchievementsAndClearsItsFlag()
    {
        Game.Start();
        Assert.DoesNotContain("New achievements!", Game.Screen());
        Game.Prefs.setAchievementsUnlockedNotification(1);
        Game.Prefs.updateTotalPlayerScore(150);
        Game.Load(1);
        Game.Do("click New achievements!");
        Assert.Equal("Achievements", Game.ActiveScreen);
        Assert.Contains("Lifetime score: 100 ( 150 )", Game.Screen());
        Assert.Equal(0, Game.Prefs.getAchievementsUnlockedNotification());
        Game.Do("click Back");
        // Opening achievements reset the flag, so the notification stays hidden after going back.
        Assert.DoesNotContain("New achievements!", Game.Screen());
    }

    [Fact]
    public void ClearDataForgetsEverySave()
    {
        Game.Start();
        Game.Prefs.setPlayerName("Ann");
        Game.Do("click Clear data");
        Assert.Equal("", Game.Prefs.getPlayerName());
        Assert.Contains("[Hello, player!]", Game.Screen());
    }

    [Fact]
    public void MoreGamesImagesChangeAndOpenTheirLink()
    {
        Game.Start();
        Assert.Contains("[More games <game1>]", Game.Screen());
        // The image changes within five seconds, and clicking it writes an Opening URL line to the
        // log.
        Game.Do("wait 5");
        Assert.Contains("[More games <game2>]", Game.Screen());
        Game.Do("click More games");
        Assert.Contains("Opening URL https://games.example/0", Engine.Log);
    }

    [Fact]
    public void MusicPlaysAtItsVolume()
    {
        Game.Start();
        Assert.Equal(0.5f, Game.Get<AudioSource>("Music").volume);
    }
}
