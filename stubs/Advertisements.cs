// Stand-in for the ad service, which can't be had here: only what rotator_reclam calls. It shows
// nothing, prints one line naming the placement, and reports each ad as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placement)
        {
            Show(placement, new ShowOptions());
        }

        public static void Show(string placement, ShowOptions options)
        {
            Console.WriteLine("ad: " + placement);
            if (options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Finished);
            }
        }
    }
}
