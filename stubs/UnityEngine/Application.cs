// Stand-in for the Unity engine: time, scenes, saved preferences, web requests and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, WindowsWebPlayer, WebGLPlayer }

    /// <summary>
    /// Game time, scaled by timeScale, in fixed frames of 1/60 s.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Tick()
        {
            frameCount++;
            deltaTime = timeScale / 60f;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1;
            time = deltaTime = frameCount = 0;
        }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return Engine.loadedLevel; }
        }

        public static string loadedLevelName
        {
            get { return Engine.SceneName(Engine.loadedLevel); }
        }

        /// <summary>
        /// The setting UNITY_PLATFORM (a RuntimePlatform name); a desktop player when unset.
        /// </summary>
        public static RuntimePlatform platform
        {
            get { return Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>
        /// The scene is replaced at the end of this frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(Engine.SceneIndex(name));
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Opening URL " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string text = message?.ToString() ?? "Null";
            Engine.Log.Add(text);
            if (Engine.Echo)
                Console.WriteLine(text);
        }
    }

    /// <summary>
    /// Kept in the JSON file that the setting UNITY_PLAYERPREFS names (playerprefs.json when unset).
    /// </summary>
    public static class PlayerPrefs
    {
        class Saved
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Saved saved;

        static string Path
        {
            get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.json"; }
        }

        static Saved Data
        {
            get { return saved ??= File.Exists(Path) ? JsonSerializer.Deserialize<Saved>(File.ReadAllText(Path)) : new Saved(); }
        }

        internal static void Reload()
        {
            saved = null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.Ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.Strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Data.Ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Data.Strings[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            saved = new Saved();
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(Path, JsonSerializer.Serialize(Data));
        }
    }

    /// <summary>
    /// A real HTTP GET, finished when constructed; error is null on success.
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string text { get; } = "";
        public string error { get; }

        public WWW(string url)
        {
            try
            {
                using HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
                text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public void Dispose()
        {
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }
}
