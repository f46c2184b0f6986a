// Stand-in for the engine's ad service: no ads are shown. Every zone is ready, and the result that
// Show reports is the setting UNITY_ADS_RESULT (a ShowResult name), Finished when unset.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string appId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string zoneId)
        {
            return isInitialized;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            ShowResult result = Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_ADS_RESULT"), out ShowResult r) ? r : ShowResult.Finished;
            Debug.Log("Ad " + zoneId + ": " + result);
            options.resultCallback?.Invoke(result);
        }
    }
}
