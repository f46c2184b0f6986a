// Stand-in for the engine's ad service: no ads are shown. As with the service, Initialize finishes
// later: every zone is ready from the next frame on. Show reports Failed before that, else the
// setting UNITY_ADS_RESULT (a ShowResult name), Finished when unset.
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

        static int initializedFrame;

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string appId, bool testMode)
        {
            isInitialized = true;
            initializedFrame = Time.frameCount;
        }

        public static bool IsReady(string zoneId)
        {
            return isInitialized && Time.frameCount > initializedFrame;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            ShowResult result = !IsReady(zoneId) ? ShowResult.Failed : Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_ADS_RESULT"), out ShowResult r) ? r : ShowResult.Finished;
            Debug.Log("Ad " + zoneId + ": " + result);
            options.resultCallback?.Invoke(result);
        }
    }
}
