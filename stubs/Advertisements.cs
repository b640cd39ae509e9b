// Ad stand-in for UnityEngine.Advertisements (Unity Ads): a rewarded video plays at once and is watched to the end.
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
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Advertisement: " + placementId + " watched to the end");
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
