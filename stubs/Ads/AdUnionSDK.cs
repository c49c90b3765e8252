// Stand-in for the 4399 ad SDK (AdUnion.AdUnionSDK): there is no SDK here, so initialising always fails.
namespace AdUnion
{
    public static class AdUnionSDK
    {
        public static void Init(string appId, OnAuInitListenerProxy listener)
        {
            listener.onFailed("no 4399 ad SDK here");
        }
    }
}
