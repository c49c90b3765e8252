/*
 * Plays rewarded video ads. Each public method hands its reward to ShowRewardAd, which starts a
 * video with a listener proxy; the proxy runs the reward when the video completes, or shows a red
 * message when it fails.
 */
using AdUnion;
using UnityEngine;

//激励视频广告：播放完成后发放奖励，失败则提示
public class AdManager : MonoBehaviour
{
    public static AdManager Instance;

    private void Awake()
    {
        // The first AdManager keeps Instance; later ones leave it as it is.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void ShowActionpointRewardAd()
    {
        ShowRewardAd(() =>
        {
            Timer.Instance.ActionPointGainAndNoDisplay(100);
            GameManager.Instance.VideoComplete();
        });
    }

    public void ShowGoodRewardAd()
    {
        ShowRewardAd(() => FindObjectOfType<DetailBox>().GetCommodyByAds());
    }

    public void ShowCharacterAd()
    {
        ShowRewardAd(() => FindObjectOfType<UnlockCharacterPanel>().AdComplete());
    }

    void ShowRewardAd(System.Action reward)
    {
        new AdUnionVideo("YOUR_VIDEO_POS_NAME", new OnRewardVideoAdListenerProxy(reward));
    }

    class OnRewardVideoAdListenerProxy : AndroidJavaProxy
    {
        private System.Action reward;

        public OnRewardVideoAdListenerProxy(System.Action reward) : base("com.mob4399.adunion.listener.OnAuVideoAdListener")
        {
            this.reward = reward;
        }

        /// <summary>
        /// Java calls these methods by name through AndroidJavaProxy, so onVideoAdFailed and
        /// onVideoAdComplete must keep their exact names.
        /// </summary>
        void onVideoAdFailed(string message)
        {
            if (MessageManager.Instance != null)
            {
                MessageManager.Instance.ShowMessageImmediate("广告没准备好，请稍后播放,或者重新进入游戏。", MessageColor.Red);
            }
        }

        void onVideoAdComplete()
        {
            reward();
        }
    }
}
