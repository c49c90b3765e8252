// Stand-in for the 4399 ad SDK (AdUnion.AdUnionContext): runs the given code at once, on the caller's thread.
using UnityEngine;

namespace AdUnion
{
    public class AdUnionContext
    {
        private static AdUnionContext instance;

        public static AdUnionContext GetInstance()
        {
            if (instance == null)
            {
                instance = new AdUnionContext();
            }
            return instance;
        }

        public void RunOnUIThread(AndroidJavaRunnable runnable)
        {
            runnable();
        }
    }
}
