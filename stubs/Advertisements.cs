// Stand-in for the Unity Ads service: a rewarded video is ready, "plays" at once (printed) and
// finishes. A test may make it not ready, or answer Skipped, through Ready and Result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool Ready = true;
        public static ShowResult Result = ShowResult.Finished;

        public static bool IsReady()
        {
            return Ready;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Video \"" + placementId + "\" played: " + Result);
            options.resultCallback(Result);
        }
    }
}
