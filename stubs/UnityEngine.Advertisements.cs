// Stand-in for the Unity Ads service (namespace UnityEngine.Advertisements): initialized as when the
// service is on in the project, every placement ready, and every ad watched to the end. No ad is
// fetched or shown; it says that the ad played.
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
        public static bool isInitialized => true;

        public static bool IsReady(string placementId = null) => true;

        public static void Show(string placementId, ShowOptions options)
        {
            Engine.Output("ad played: " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
