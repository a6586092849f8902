// Stand-in for Unity Ads, another ad network: no ad is ready unless the host or a test says so;
// showing one hands the result they chose to the caller's callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported = true;
        public static bool ready;
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode) { Debug.Log("Unity Ads: initialized"); }
        public static bool IsReady() { return ready; }

        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("Unity Ads: " + result);
            if (options.resultCallback != null) options.resultCallback(result);
        }
    }
}
