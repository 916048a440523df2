// Stand-in for Unity Ads: an ad service is not rebuilt. It prints what it is asked and answers
// Show through the callback.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public enum DebugLevel
        {
            Warning
        }

        public static DebugLevel debugLevel { get; set; }

        public static bool isSupported => true;

        public static void Initialize(string appId, bool testMode)
        {
            Engine.Print("ads: initialised " + appId + (testMode ? " in test mode" : string.Empty));
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            Engine.Print("ad: shown " + zoneId);
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
