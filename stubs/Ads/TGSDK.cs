// Stand-in for the Yomob ad SDK (Together.TGSDK): no ad is ever available; the failure callbacks fire.
using System;

namespace Together
{
    public static class TGSDK
    {
        public static Action<string> PreloadAdSuccessCallback;
        public static Action<string> PreloadAdFailedCallback;
        public static Action<string> InterstitialLoadedCallback;
        public static Action<string> InterstitialVideoLoadedCallback;
        public static Action<string> AwardVideoLoadedCallback;
        public static Action<string, string> AdShowSuccessCallback;
        public static Action<string, string> AdClickCallback;
        public static Action<string, string, string> AdShowFailedCallback;
        public static Action<string, string, bool> AdCloseCallback;

        // Test-only: a test sets this so that the next ad can be shown and completes with an award. The game never sets it.
        public static bool TestAwardNext;

        public static void Initialize(string appId, string channelId)
        {
        }

        public static void PreloadAd()
        {
            PreloadAdFailedCallback?.Invoke("no ad available");
        }

        public static bool CouldShowAd(string scene)
        {
            return TestAwardNext;
        }

        public static void ShowAd(string scene)
        {
            if (TestAwardNext)
            {
                TestAwardNext = false;
                AdShowSuccessCallback?.Invoke(scene, "test ad");
                AdCloseCallback?.Invoke(scene, "test ad", true);
                return;
            }
            AdShowFailedCallback?.Invoke(scene, "no ad available", "no ad SDK here");
            AdCloseCallback?.Invoke(scene, "no ad available", false);
        }
    }
}
