// Stand-in for the Unity Ads service (UnityEngine.Advertisements), which is not rebuilt: it shows no ad, it
// writes a line saying which ad would show, and reports a rewarded video finished once Initialize has run.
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
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady() => initialized;
        public static void Show() => Console.WriteLine("ad: interstitial");

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("ad: {0}", placementId);
            showOptions?.resultCallback?.Invoke(initialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
