// Stand-in for the ad network's rewarded videos: no video can play here, so each one shown reports that it was
// watched to the end.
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
            Debug.Log("Rewarded video " + placementId + " watched");
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
