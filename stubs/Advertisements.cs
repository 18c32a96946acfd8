// Stand-in for Unity Ads: no network and no real ad; a shown ad counts as watched to the end at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }

        public static bool IsReady(string zoneId) { return isInitialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
