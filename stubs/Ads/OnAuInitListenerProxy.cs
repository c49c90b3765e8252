// Stand-in for the 4399 ad SDK's init listener (AdUnion.OnAuInitListenerProxy): logs the outcome.
using UnityEngine;

namespace AdUnion
{
    public class OnAuInitListenerProxy : AndroidJavaProxy
    {
        public OnAuInitListenerProxy() : base("com.mob4399.adunion.listener.OnAuInitListener")
        {
        }

        public void onSucceed()
        {
            Debug.Log("4399 ad SDK init succeeded");
        }

        public void onFailed(string msg)
        {
            Debug.Log("4399 ad SDK init failed: " + msg);
        }
    }
}
