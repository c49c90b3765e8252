// Stand-in for the 4399 ad SDK (AdUnion.AdUnionVideo): no video ad is ever available; the listener hears onVideoAdFailed.
using UnityEngine;

namespace AdUnion
{
    public class AdUnionVideo
    {
        // Test-only: a test sets this so that the next video ad completes (onVideoAdComplete). The game never sets it.
        public static bool TestCompleteNext;

        public AdUnionVideo(string posName)
        {
        }

        public AdUnionVideo(string posName, AndroidJavaProxy listener)
        {
            if (TestCompleteNext)
            {
                TestCompleteNext = false;
                listener.Invoke("onVideoAdComplete", new object[0]);
                return;
            }
            listener.Invoke("onVideoAdFailed", new object[] { "no video ad available" });
        }
    }
}
