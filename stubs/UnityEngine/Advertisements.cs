// Stand-in for Unity Ads (UnityEngine.Advertisements): no real ads; a shown ad is printed and a viewer watches it to the end.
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
        public static bool isSupported => true;
        public static bool isInitialized { get; internal set; }
        public static bool debugMode { get; set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady() => isInitialized;

        public static bool IsReady(string placement) => isInitialized;

        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(string placement, ShowOptions options)
        {
            Console.WriteLine("Unity Ads: showing ad " + (placement ?? "(default)"));
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
