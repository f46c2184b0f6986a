using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the start's scenes with fresh saves, through the start's own commands.
/// </summary>
static class Game
{
    static Game()
    {
        Scenes.Register();
    }

    public static ShopPrefsManager Prefs
    {
        get { return ALRORIOSingleton<ShopPrefsManager>.I; }
    }

    public static string ActiveScreen
    {
        get { return Menu.Instance.ActiveMenuScreen.name; }
    }

    /// <summary>
    /// Starts afresh with scene 1 (the menu), 3 (Hills) or another of the build list.
    /// </summary>
    public static void Start(int level = 1)
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
        Engine.Reset();
        Load(level);
    }

    public static void Load(int level)
    {
        Application.LoadLevel(level);
        Do("wait 0.05");
    }

    public static void Open(string screen)
    {
        Menu.Instance.Activate(screen);
        Do("wait 0.05");
    }

    public static string Do(params string[] commands)
    {
        return string.Join("\n", commands.Select(Commands.Run));
    }

    public static string Screen()
    {
        return Commands.Run("screen");
    }

    public static T Get<T>(string name)
    {
        return Engine.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// The leaderboard stand-in on a free local port, which the scenes built after this call use.
    /// </summary>
    public static LeaderboardServer Leaderboard(string key)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Environment.SetEnvironmentVariable("LEADERBOARD_URL", "http://127.0.0.1:" + port + "/api.php");
        return new LeaderboardServer(port, key);
    }
}
