/*
 * Drives the level scene through Game's helpers and checks singletons, saved prefs, named scene
 * objects and the text that the screen command prints. Each test begins with Game.Start, which
 * points prefs at a new temporary file and resets the engine, so no save carries over between
 * tests. Test parallelization is off for the assembly because the engine, the environment
 * variables and the singletons are shared by the whole process. Setup that the scene has to see
 * while it builds, such as the chosen car or its upgrades, is written to prefs first and the scene
 * is then reloaded with Game.Load. Commands such as drive and wait advance the game, and Do joins
 * their output into one report.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// The car that VehicleSelection holds as selected, read again on each access so it follows the
    /// scene loaded most recently.
    /// </summary>
    static Transform Car
    {
        get { return ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.transform; }
    }

    [Fact]
    public void LevelStartAppliesTheChosenCarsUpgradesAndStartsLevelOne()
    {
        // Start() opens the menu scene on an empty save, and the prefs are written before
        // Game.Load(3) so the level scene built next reads them.
        Game.Start();
        Game.Prefs.setCurrentSelectedCarIndex(1);
        Game.Prefs.setNewCarUpgradeLevel(2, 1);
        Game.Prefs.setNewCarUpgradeLevel(5, 1);
        Game.Prefs.setNewCarUpgradeLevel(0, 1);
        Game.Load(3);
        // The expected offset, motor power and gas record what car index 1 with upgrades 2, 5 and
        // 0 at level 1 produces, so any change to that car's data changes them.
        Assert.Equal("Car1", Car.name);
        Assert.Equal(new Vector3(0.4f, -0.3f, 0), Car.GetComponent<VehicleParent>().centerOfMassOffset);
        Assert.Equal(Vector3.zero, Car.position);
        Assert.Equal(1.5f, Car.GetComponentInChildren<GasMotor>().power);
        Assert.Equal(52, Car.GetComponent<Player>().currentPlayerGas);
        Assert.Equal(5, ALRORIOSingleton<P_Levels>.I.totalLevelCoins);
        Assert.True(ALRORIOSingleton<GameManager>.I.GameRunning);
        // Matched as an exact substring, so the three spaces between the level and the gas rate
        // count.
        Assert.Contains("Level 1   Gas/sec: 2", Game.Screen());
    }

    [Fact]
    public void HowToPausesUntilClosedAndCanBeClosedForGood()
    {
        // Entering the level directly on a new save shows the how-to panel, which holds timeScale
        // at 0 until it is closed.
        Game.Start(3);
        Game.Do("wait 1");
        Assert.Equal(0, Time.timeScale);
        Game.Do("click Close");
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("How to play", Game.Screen());
        // Closing without ticking the box does not stick, so the reload shows the panel again and
        // the don't-show-again button can be clicked.
        Game.Load(3);
        Game.Do("click Don't show again");
        Assert.Equal(1, Game.Prefs.getHowToStatus());
        // Once the status is saved as 1, a reload followed by a longer wait than before must leave
        // time running and show no panel.
        Game.Load(3);
        Game.Do("wait 1.5");
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("How to play", Game.Screen());
    }

    [Fact]
    public void DistanceRecordsPayUnlockTheNextSceneAndRaiseTheTerrain()
    {
        Game.Start(3);
        // The single 101 drive must pass the first distance record, so the reward, the record
        // index, the unlock of scene 1, the texts and the terrain are all checked after it.
        Game.Do("click Close", "drive 101");
        Assert.Equal(300, ALRORIOSingleton<AchievementManager>.I.distanceRewardsForThisRound);
        Assert.Equal(2, Game.Prefs.getCurrentSceneDistanceIndex(0));
        Assert.Equal(1, Game.Prefs.GetSceneUnlockStatus(1));
        Assert.False(ALRORIOSingleton<SceneShopManager>.I.sceneLocks[1]);
        Assert.Equal("UNLOCKED NEW LEVEL!", Game.Get<MenuText>("GasInfo").Text);
        Assert.True(Game.Get<TerrainDisplayer>("Terrain").Rules[0].MaximumKeyVertexHeight > 0.5f);
        Assert.Equal("Distance 30", Game.Get<MenuText>("AchievementIcons").Text);
        Assert.Equal(1, Game.Prefs.getCurrentDistanceBonusTresholdData(0));
        // After another 99 and a second of waiting, the first rule's maximum key height must be
        // 0.8, compared to three decimals because it is a float.
        Game.Do("drive 99", "wait 1");
        Assert.Equal(0.8f, Game.Get<TerrainDisplayer>("Terrain").Rules[0].MaximumKeyVertexHeight, 3);
    }

    [Fact]
    public void TheLastBonusDistanceIsTakenOnceWhileTheCarStaysThere()
    {
        Game.Start(3);
        // Driving 300 passes the last bonus threshold and the 3-second wait keeps the car there
        // for many frames, yet the threshold data must stop at 3 and the log line must appear only
        // three times.
        Game.Do("click Close", "drive 300", "wait 3");
        Assert.Equal(3, Game.Prefs.getCurrentDistanceBonusTresholdData(0));
        Assert.Equal(3, Engine.Log.Count(line => line == "currentBonusDistanceIndex+1, set in prefs"));
    }

    [Fact]
    public void RecordsAreTakenInOrderAndOneSkippedInAFrameIsMissed()
    {
        Game.Start(3);
        Game.Do("click Close");
        // The car is placed at x 51.5 before it drives, so its first frames are already past a
        // record point; nothing is paid and the record index stays 0 because that record was
        // skipped.
        Car.position = new Vector3(51.5f, 0, 0);
        Game.Do("drive 50");
        Assert.Equal(0, ALRORIOSingleton<AchievementManager>.I.distanceRewardsForThisRound);
        Assert.Equal(0, Game.Prefs.getCurrentSceneDistanceIndex(0));
    }

    [Fact]
    public void PickupsFollowTheLevelSettingsOrTheirOwn()
    {
        Game.Start(3);
        Player player = ALRORIOSingleton<ReferenceManager>.I.player;
        // Health is set to 90 first so that the second stretch can show the health pickup raising
        // it to 100.
        player.MPlayerHealth = 90;
        // Each further drive of 10 reaches the next pickup, and the asserts check score, then
        // health, then the minute counter, then gas.
        Game.Do("click Close", "drive 11");
        Assert.Equal(10, ALRORIOSingleton<ReferenceManager>.I.scoreSystem.RoundScore);
        Assert.NotNull(Engine.Find("CollectEffect(Clone)"));
        Game.Do("drive 10");
        Assert.Equal(100, player.MPlayerHealth);
        Game.Do("drive 10");
        Assert.True(ALRORIOSingleton<MinuteCounter>.I.Seconds > 130);
        Game.Do("drive 10");
        // The gas bonus is not fixed, so it is worked out as the gas above 50, bounded to 0..9,
        // and the FlipInfo text must show that same number.
        int bonus = player.currentPlayerGas - 50;
        Assert.InRange(bonus, 0, 9);
        Assert.Equal("Gas Bonus +" + bonus, Game.Get<MenuText>("FlipInfo").Text);
        Assert.Equal(1, ALRORIOSingleton<P_Levels>.I.totalLevelCoins);
        // After six more seconds the collect effect clone must have been removed.
        Game.Do("wait 6");
        Assert.Null(Engine.Find("CollectEffect(Clone)"));
    }

    [Fact]
    public void PickupsStayWhenCollectiblesAreOff()
    {
        Game.Start(3);
        // Collectibles are switched off after the scene has loaded but before driving, so the
        // pickup adds no score and all five coins stay counted, while the effect still appears.
        ALRORIOSingleton<GameManager>.I.UseCollectibles = false;
        Game.Do("click Close", "drive 11");
        Assert.Equal(0, ALRORIOSingleton<ReferenceManager>.I.scoreSystem.RoundScore);
        Assert.Equal(5, ALRORIOSingleton<P_Levels>.I.totalLevelCoins);
        Assert.NotNull(Engine.Find("CollectEffect(Clone)"));
    }

    [Fact]
    public void BoostPadSpeedsTheCarUpAndPlaysItsSound()
    {
        Game.Start(3);
        string report = Game.Do("click Close", "drive 30");
        // The drive report carries the car speed; it is parsed with the invariant culture so that
        // a locale using a comma for decimals cannot break the parse.
        float speed = float.Parse(Regex.Match(report, @"speed ([\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
        Assert.True(speed > 31);
        Assert.True(Game.Get<AudioSource>("Boost(Clone)").isPlaying);
    }

    [Fact]
    public void EndOfScreenFollowsTwentyMetersBehindOnlyGoingForward()
    {
        Game.Start(3);
        // The end collider is found once and its transform kept, so the later asserts read its
        // live position.
        Transform end = Engine.Find("EndCollider(Clone)").transform;
        Game.Do("click Close", "drive 5");
        Assert.Equal(0, end.position.x);
        // After 30 more the collider trails the car by exactly 20 on x; the car is then sent
        // backwards for half a second and the collider must stay where it was.
        Game.Do("drive 30");
        Assert.Equal(Car.position.x - 20, end.position.x, 3);
        float x = end.position.x;
        Car.GetComponent<Rigidbody>().velocity = Car.forward * -30;
        Game.Do("wait 0.5");
        Assert.Equal(x, end.position.x);
    }

    [Fact]
    public void PauseMenuGoesBackOrExitsToTheCarScreen()
    {
        Game.Start(3);
        Game.Do("click Close", "click Pause");
        Assert.Equal("Pause", Game.ActiveScreen);
        Assert.Equal(0, Time.timeScale);
        Game.Do("click Back to the game");
        Assert.Equal("HUD", Game.ActiveScreen);
        // Exiting loads 2_menu on the car screen and leaves the main menu override flag at 0.
        Game.Do("click Pause", "click Exit to menu");
        Assert.Equal("2_menu", Application.loadedLevelName);
        Assert.Equal("SelectCar", Game.ActiveScreen);
        Assert.Equal(0, Game.Prefs.getMainMenuOverrideStatus());
    }

    [Fact]
    public void InfoTextsShowForTheirTime()
    {
        Game.Start(3);
        Game.Do("click Close", "send Penalty ShowPenalty");
        // The flip and pickup texts are shown by direct calls, each with a time of 1, and the
        // screen lists all three texts in the order checked below.
        ALRORIOSingleton<FlipInfoText>.I.ShowFlipToggle("Flip!", true, 1, true);
        ALRORIOSingleton<PickupText>.I.ShowPickupToggle("Picked", true, 1, false);
        Assert.Contains("Flip!\nPenalty!\nPicked", Game.Screen());
        Game.Do("wait 2.1");
        string screen = Game.Screen();
        Assert.Contains("Penalty!", screen);
        Assert.DoesNotContain("Flip!", screen);
        // The pickup text, shown with its last flag false, is still on screen after 3.1 seconds,
        // while the flip text was already gone at 2.1.
        Game.Do("wait 1");
        Assert.DoesNotContain("Penalty!", Game.Screen());
        Assert.Contains("Picked", Game.Screen());
    }

    [Fact]
    public void ReversePedalSitsByControlType()
    {
        Game.Start(3);
        Assert.Equal(40, PedalaRikverc.I.Position.x);
        // Sending Keyboard as the ControlType yields output that starts with ArgumentException;
        // Cursor followed by the change message moves the pedal from x 40 to 1480.
        Assert.StartsWith("ArgumentException", Game.Do("send Level ControlType Keyboard"));
        Game.Do("send Level ControlType Cursor", "send PedalaRikverc ControlTypeChanged");
        Assert.Equal(1480, PedalaRikverc.I.Position.x);
    }

    [Fact]
    public void CameraAndBackgroundsFollowTheChosenCar()
    {
        Game.Start();
        Game.Prefs.setCurrentSelectedCarIndex(1);
        Game.Load(3);
        Game.Do("click Close", "drive 20");
        Transform camera = Engine.Find("MainCamera").transform;
        // The camera keeps the car's x at height 3 and z -10, and the background and sky scroll by
        // one tenth and one thousandth of the camera's x.
        Assert.Equal(new Vector3(Car.position.x, 3, -10), camera.position);
        Assert.Equal(camera.position.x / 10, Game.Get<Renderer>("Background").material.mainTextureOffset.x);
        Assert.Equal(camera.position.x / 1000, Game.Get<Renderer>("Sky").material.mainTextureOffset.x);
        // The coin turns at 25 degrees a second, so its y angle must lie between 25 times the time
        // 0.1 seconds ago and 25 times the current time.
        Assert.InRange(Engine.Find("Coin(Clone)").transform.eulerAngles.y, 25 * (Time.time - 0.1f), 25 * Time.time);
    }

    [Fact]
    public void VehicleSelectionGlidesTheCameraToTheFirstCar()
    {
        Game.Start(3);
        // The 1.1-second wait gives the vehicle camera time to reach the first car's camera point;
        // the main camera is off and the car is parked at (-30, 0, 20).
        Game.Do("send Level ShowVehicleSelection", "wait 1.1");
        Assert.Equal("VehicleSelection", Game.ActiveScreen);
        Assert.False(Engine.Find("MainCamera").activeSelf);
        Assert.Equal(Engine.Find("CamPositionCar0").transform.position, Engine.Find("VehicleCamera").transform.position);
        Assert.Equal(new Vector3(-30, 0, 20), Car.position);
    }

    [Fact]
    public void LevelEditorDataCreatesSwapsDeletesAndLoadsLevels()
    {
        Game.Start(3);
        ALRORIOSingleton<P_Levels>.I.UpdateAllLevelGui();
        Assert.Equal(5, ALRORIOSingleton<P_Levels>.I.totalLevelCoins);
        TalreliaLevelEditorData data = ALRORIOSingleton<P_Levels>.I.levels;
        // Two new levels after the one already there give the names 1, 2 and 3, and swapping
        // indices 0 and 2 reverses that order.
        data.CreateNewLevel();
        data.CreateNewLevel();
        data.SwapLevels(0, 2);
        Assert.Equal(new[] { "3", "2", "1" }, data.Levels.ConvertAll(l => l.Name));
        Assert.Equal(3, data.CurrentLevelNum);
        // After the delete, the level named 2 is current.
        data.DeleteLevel();
        Assert.Equal("2", data.CurrentLevel.Name);
        // With the level count at 9, the GUI update plus a short wait must leave no coin clone and
        // show Level 2.
        ALRORIOSingleton<P_Levels>.I.CurrentLevelCnt = 9;
        ALRORIOSingleton<P_Levels>.I.UpdateAllLevelGui();
        Game.Do("wait 0.05");
        Assert.Null(Engine.Find("Coin(Clone)"));
        Assert.Contains("Level 2", Game.Screen());
    }
}
