// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: a shown video prints a line
// and is watched to its end.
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
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("[Unity Ads] " + placementId + " video shown");
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
