/*
 * Drives a single game run: it picks a new game or a saved one at start, moves through school
 * years to the ending, and turns effect strings such as "魅力：5" into stat changes or preview text.
 * It also saves and loads its own state, and wires two ad SDKs whose reward callbacks grant items
 * or action points. Other objects reach it through the static Instance set in Awake. Start hooks
 * the school-year and day-pass events and then calls GameBeggin, which either runs the new-game
 * initialisers or LoadAllDate. Those in turn call each manager's own init, save or load in a set
 * order. The PlayerPrefs key "有存档3.0" holds 0 for a new game and 1 for a saved one, and ties the
 * start, save and end paths together.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using System;
using AdUnion;
using UnityEngine.Android;

/// <summary>
/// Holds the singleton and the run-wide state (school year, ad counter, office data), and routes
/// effect strings to Player, Timer, InteractiveManager and PlaceManager.
/// </summary>
public class GameManager : MonoBehaviour
{
    public const SchoolYear LastYear = SchoolYear.第四学年;
    /// <summary>
    /// Advanced one enum step at a time by NextSchoolYear, written to the save by SaveDate and
    /// restored by LoadGame.
    /// </summary>
    public SchoolYear CurrentSchoolYear;
    /// <summary>
    /// Start compares this with PackageFor.For4399 to decide whether LabelFor4399 is shown.
    /// </summary>
    public PackageFor packageFor;
    /// <summary>
    /// 学期时长
    /// </summary>
    public const int SemesterDayLong = 10;
    public SchoolYear LastSchoolYear;
    public MyTablePanel myTable;

    public GameObject LabelFor4399;

    public Text DebugText;
    [HideInInspector]
    public OfficeManager officeManager;
    /// <summary>
    /// Raised by NextSchoolYear after the year has been advanced; Start subscribes
    /// GlobalMemery.DayGone and ResetAdsTime to it.
    /// </summary>
    public delegate void SchoolYearBeggin();
    public event SchoolYearBeggin SchoolYearBegginEvent;

    /// <summary>
    /// Set by the first GameManager to run Awake. A later instance does not replace it and is not
    /// destroyed here.
    /// </summary>
    public static GameManager Instance;

    public GameCover gameCover;

    [HideInInspector]
    public int AdsHasShow=0;

    /// <summary>
    /// Picks the character-specific opening lines, and whether an OfficeManager is built and saved
    /// (only for Feifei).
    /// </summary>
    public MainCharacterName WhosWorld;
    /// <summary>
    /// Chooses which reward VideoSuceessFor4399 grants. This class never assigns it, so it holds
    /// the enum's default value.
    /// </summary>
    private AdsFor adsFor;
    /// <summary>
    /// Filled by LoadGame from the save and used afterwards by LoadAllDate to build the
    /// OfficeManager, so LoadGame must run first.
    /// </summary>
    private StudentInformation loadedStudentInformation;
    private AdUnionContext adUnionContext;
    private AdUnionInterstitial adUnionInterstitial;
    private AdUnionVideo adUnionVideo;
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;
    /// <summary>
    /// The first instance to wake wins, so any code that reads GameManager.Instance in its own
    /// Awake may still see null.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    /// <summary>
    /// The subscriptions come before GameBeggin so that a new game or a load already has its
    /// handlers in place. DayGone is attached to both the school-year event and the Timer day-pass
    /// event.
    /// </summary>
    private void Start()
    {
        SchoolYearBegginEvent += GlobalMemery.DayGone;
        SchoolYearBegginEvent += ResetAdsTime;
        Timer.Instance.AfterDayPassEvent += GlobalMemery.DayGone;
        GameBeggin();
        // The label is switched on or off explicitly, so it does not depend on its state in the
        // scene.
        if (packageFor.Equals(PackageFor.For4399))
        {
            LabelFor4399.gameObject.SetActive(true);
        }
        else
        {
            LabelFor4399.gameObject.SetActive(false);
        }
        SoundManager.Instance.MusicBeggin("书桌1");
    }
    private void InitBydeDance()
    {
    }

    private void InitIosSdk()
    {
    }

    /// <summary>
    /// 4399广告播放完成后发放奖励
    /// </summary>
    public void VideoSuceessFor4399()
    {
        if (adsFor.Equals(AdsFor.Goods))
        {
            //看广告获得物品
            FindObjectOfType<DetailBox>().GetCommodyByAds();
        }
        else if (adsFor.Equals(AdsFor.ActionPoint))
        {
            //观看广告恢复体力
            Timer.Instance.ActionPointGainAndNoDisplay(100);
            VideoComplete();
        }
    }

    /// <summary>
    /// PreloadAd runs first because it also assigns AdCloseCallback (a logging one). The reward
    /// handler below is assigned after it, so it is the callback left in place.
    /// </summary>
    private void InitYomob()
    {
        /// 初始化游米SDK
        Together.TGSDK.Initialize("YOUR_YOMOB_APP_ID", "YOUR_YOMOB_CHANNEL_ID");
        /// 预加载广告
        PreloadAd();
        
        // The award flag decides between giving the reward and showing the failure message. The
        // scene strings must match the ones passed to ShowAd in ShowYomobVideoGetGoods and
        // ShowYomobVideoRecoverActionPoint.
        Together.TGSDK.AdCloseCallback = (scene, name, award) =>
        {
            /// 根据广告类型的不同处理不同的结果
            if (scene == "YOUR_REWARDED_SCENE_ID")
            {
                // A rewarded close grants the same 100 action points as the AdUnion path and marks
                // the day through VideoComplete.
                if (award)
                {
                    Timer.Instance.ActionPointGainAndNoDisplay(100);
                    VideoComplete();
                }
                else
                {
                    MessageManager.Instance.ShowMessageImmediate("播放广告失败,请稍后重试,或者重新进入游戏", MessageColor.Red);
                }
            }
            else if (scene == "YOUR_INTERSTITIAL_SCENE_ID")
            {
                if (award)
                {
                    FindObjectOfType<DetailBox>().GetCommodyByAds();
                }
                else
                {
                    MessageManager.Instance.ShowMessageImmediate("播放广告失败,请稍后重试,或者重新进入游戏", MessageColor.Red);
                }
            }
        };
    }

    /// <summary>
    /// 事件绑定(预加载广告)
    /// </summary>
    public void PreloadAd()
    {
        /// 预加载广告成功回调
        Together.TGSDK.PreloadAdSuccessCallback = msg => {
            Debug.Log("PreloadAdSuccessCallback : " + msg);
        };
        /// 预加载广告失败回调
        Together.TGSDK.PreloadAdFailedCallback = msg => {
            Debug.Log("PreloadAdFailedCallback : " + msg);
        };
        /// 插屏广告加载完成回调
        Together.TGSDK.InterstitialLoadedCallback = msg => {
            Debug.Log("InterstitialLoadedCallback : " + msg);
        };
        /// 插屏视频加载完成回调
        Together.TGSDK.InterstitialVideoLoadedCallback = msg => {
            Debug.Log("InterstitialVideoLoadedCallback : " + msg);
        };
        /// 激励视频预加载完成回调
        Together.TGSDK.AwardVideoLoadedCallback = msg => {
            Debug.Log("AwardVideoLoadedCallback : " + msg);
        };
        /// 广告显示成功回调（成功指成功显示，不是指用户完成了广告）
        Together.TGSDK.AdShowSuccessCallback = (scene, msg) => {
            Debug.Log("AdShow : " + scene + " SuccessCallback : " + msg);
        };
        /// 广告显示失败回调
        Together.TGSDK.AdShowFailedCallback = (scene, msg, err) => {
            Debug.Log("AdShow : " + scene + " FailedCallback : " + msg + ", " + err);
        };
        /// 广告关闭回调（award指是否类型的广告，并且有奖励达成）
        Together.TGSDK.AdCloseCallback = (scene, msg, award) => {
            Debug.Log("AdClose : " + scene + " Callback : " + msg + " Award : " + award);
        };
        /*广告小图标被点击回调*/
        Together.TGSDK.AdClickCallback = (scene, msg) => {
            Debug.Log("AdClick : " + scene + " Callback : " + msg);
        };

        /// 预加游米SDK广告
        Together.TGSDK.PreloadAd();
    }

    /// <summary>
    /// 显示获取商品的奖励广告
    /// </summary>
    public void ShowGetGoodsVideo()
    {
        Debug.Log("Running");
        // The goods reward goes through AdManager here, not through TGSDK or AdUnion directly.
        AdManager.Instance.ShowGoodRewardAd();
    }

    /// <summary>
    /// 显示Yomob插屏视频广告(获取商品)
    /// </summary>
    public void ShowYomobVideoGetGoods()
    {
        // Checks that an ad is ready before showing it, so a not-yet-loaded ad gives the red
        // message instead of a silent no-op. The reward itself arrives later in InitYomob's
        // AdCloseCallback.
        if (Together.TGSDK.CouldShowAd("YOUR_INTERSTITIAL_SCENE_ID"))
        {
            Together.TGSDK.ShowAd("YOUR_INTERSTITIAL_SCENE_ID");
        }
        else
        {
            MessageManager.Instance.ShowMessageImmediate("播放广告失败,请稍后重试,或者重新进入游戏", MessageColor.Red);
        }
    }

    /// <summary>
    /// 显示Yomob激励视频广告(恢复体力)
    /// </summary>
    public void ShowYomobVideoRecoverActionPoint()
    {
        // Same ready-check pattern as the goods ad, but for the rewarded scene, whose close
        // handler grants action points.
        if (Together.TGSDK.CouldShowAd("YOUR_REWARDED_SCENE_ID"))
        {
            Together.TGSDK.ShowAd("YOUR_REWARDED_SCENE_ID");
        }
        else
        {
            MessageManager.Instance.ShowMessageImmediate("播放广告失败,请稍后重试,或者重新进入游戏", MessageColor.Red);
        }
    }
    /// <summary>
    /// Called at new-game start and, through SchoolYearBegginEvent, at the start of each school
    /// year.
    /// </summary>
    public void ResetAdsTime()
    {
        AdsHasShow = 3;
    }
    #region 4399广告SDK(启用插屏广告)
    /// <summary>
    /// InitVideo is deferred by one second through Invoke, so the video object is created after
    /// AdUnionSDK.Init has been called. Invoke looks the method up by its string name, so renaming
    /// InitVideo breaks this call quietly.
    /// </summary>
    public void InitAdsSdk()
    {
        adUnionContext = AdUnionContext.GetInstance();
        AdUnionSDK.Init(APP_ID, new OnAuInitListenerProxy());
        Invoke("InitVideo", 1f);
    }
    public void InitVideo()
    {
        // Must match the position name configured for the app on the ad backend.
        string name = "YOUR_VIDEO_POS_NAME";//这个地方就对应后台的位置名称

        adUnionVideo = new AdUnionVideo(name);
    }
    /// <summary>
    /// Only one action-point reward a day: VideoComplete adds the daily memory string, and while it
    /// is present only the message is shown. The string must match the one added in VideoComplete
    /// exactly.
    /// </summary>
    public void ShowVideo()
    {
        if (GlobalMemery.OneDayMemeryContains("今日已获得体力"))
        {
            /// 今日已获得过体力
            MessageManager.Instance.ShowMessageImmediate("今日已经获得过体力辣！", MessageColor.Red);
        }
        else
        {
            AdManager.Instance.ShowActionpointRewardAd();
        }
    }

    /// <summary>
    /// Shared by both reward paths. Adding the marker to the one-day memory is what blocks
    /// ShowVideo until that memory is cleared.
    /// </summary>
    public void VideoComplete()
    {
        AdsHasShow--;
        GlobalMemery.OneDayMemeryStr.Add("今日已获得体力");
    }
    #endregion
    /// <summary>
    /// Splits on the full-width colon "：". Part 0 picks the effect and part 1 is its number, so
    /// "智商：3" calls GainWisdom(3). "使用后魅力" instead reads part 2 as a name for BuyCosmetic, so it
    /// needs three parts. "null" and "无" are deliberate no-ops and unknown keys only log. A missing
    /// part throws IndexOutOfRangeException, and a non-numeric part 1 throws FormatException.
    /// </summary>
    public void DoEffect(string Effect)
    {
        string[] StrArray = Regex.Split(Effect, "：");
        switch (StrArray[0])
        {

            case "排位胜率":
                InteractiveManager.Instance.WinRateIncreaseAndNoDisplay(int.Parse(StrArray[1]));
                break;
            case "心情每天":
                // Raises the daily gain instead of granting once, so the effect keeps applying
                // every day.
                Player.Instance.playerPropertise.HappinessGainEveryday += int.Parse(StrArray[1]);
                break;
            case "魅力":
                Player.Instance.playerPropertise.GainCharm(int.Parse(StrArray[1]));
                break;
            case "智商":
                Player.Instance.playerPropertise.GainWisdom(int.Parse(StrArray[1]));
                break;
            case "想象力":
                Player.Instance.playerPropertise.GainImaginary(int.Parse(StrArray[1]));
                break;
            case "记忆力":
                Player.Instance.playerPropertise.GainMenmery(int.Parse(StrArray[1]));
                break;
            case "减少场景切换行动力消耗":
                // The only branch that parses a float; every other number is parsed as an int.
                PlaceManager.Instance.Set行动力减少系数(float.Parse(StrArray[1]));
                break;
            case "健康每天":
                Player.Instance.playerPropertise.HealthGainEveryday += int.Parse(StrArray[1]);
                break;
            case "找到好书概率":
                Debug.Log("还没做");
                break;
            case "打工收益":
                Player.Instance.PartTimeJobEffecien += int.Parse(StrArray[1]);
                break;
            case "篮球胜率":
                InteractiveManager.Instance.胜率提高AndDontTalk(int.Parse(StrArray[1]));
                break;
            case "最大行动力":
                // Adds to the current bonus rather than replacing it, so repeated effects stack.
                Timer.Instance.SetMaxActionPointAddition = Timer.Instance.GetMaxActionPointAddition + int.Parse(StrArray[1]);
                break;
            case "使用后魅力":
                InteractiveManager.Instance.BuyCosmetic(StrArray[2]);
                break;
            case "null":
                break;
            case "无":
                break;
            default:
                Debug.Log("SomethingWrong");
                break;
        }
    }

    /// <summary>
    /// Contribution and 人脉 scale with the chosen stat: amount = (GetPropertiseEfficiency + 1) ×
    /// value × factor, truncated to int. Example: a stat of 100 gives efficiency ≈ 1.259, so
    /// "贡献值：2" gives 2.259 × 2 × 5 ≈ 22.59, and 22 is granted. Both scaled branches use
    /// officeManager, which is built only in the Feifei paths. Other keys apply the raw value.
    /// </summary>
    public void DoTaskEffect(string Effect, 角色属性名 InfluencePropertise)
    {
        string[] StrArray = Regex.Split(Effect, "：");
        switch (StrArray[0])
        {
            case "贡献值":
                float TaskGainContribution = ((GetPropertiseEfficiency(InfluencePropertise) + 1) * int.Parse(StrArray[1]) * 5);
                officeManager.studentInformation.GainContribution((int)TaskGainContribution);
                break;
            case "人脉":
                float TaskGainPeopleRelationship = ((GetPropertiseEfficiency(InfluencePropertise) + 1) * int.Parse(StrArray[1]) * 1);
                officeManager.studentInformation.GainPeopleRelationship((int)TaskGainPeopleRelationship);
                break;
            case "心情":
                Player.Instance.playerPropertise.HappinessRecoverAndDontTalk(int.Parse(StrArray[1]));
                break;
            case "健康":
                Player.Instance.playerPropertise.HealthRecoverAndNoTalk(int.Parse(StrArray[1]));
                break;
            case "现金":
                Player.Instance.GainMoney(int.Parse(StrArray[1]));
                break;
            case "记忆力":
                Player.Instance.playerPropertise.GainMenmery(int.Parse(StrArray[1]));
                break;
            case "想象力":
                Player.Instance.playerPropertise.GainImaginary(int.Parse(StrArray[1]));
                break;
            case "智商":
                Player.Instance.playerPropertise.GainWisdom(int.Parse(StrArray[1]));
                break;
            default:
                Debug.LogError("SomethingWrong");
                break;
        }
    }
    /// <summary>
    /// Like DoTaskEffect, but the scale comes from charm through GetTaskMultiple, and the float
    /// amount is passed on without truncation. Example: charm 100 gives a multiple of 2.51, so
    /// "贡献值：2" gives 3.51 × 2 × 5 = 35.1.
    /// </summary>
    public void DoNewTaskEffect(string Effect)
    {
        string[] StrArray = Regex.Split(Effect, "：");
        switch (StrArray[0])
        {
            case "贡献值":
                float TaskGainContribution = (GetTaskMultiple() + 1) * int.Parse(StrArray[1]) * 5;
                officeManager.studentInformation.GainContribution(TaskGainContribution);
                break;
            case "人脉":
                float TaskGainPeopleRelationship = (GetTaskMultiple() + 1) * int.Parse(StrArray[1]) * 1;
                officeManager.studentInformation.GainPeopleRelationship(TaskGainPeopleRelationship);
                break;
            case "心情":
                Player.Instance.playerPropertise.HappinessRecoverAndDontTalk(int.Parse(StrArray[1]));
                break;
            case "健康":
                Player.Instance.playerPropertise.HealthRecoverAndNoTalk(int.Parse(StrArray[1]));
                break;
            case "现金":
                Player.Instance.GainMoney(int.Parse(StrArray[1]));
                break;
            case "记忆力":
                Player.Instance.playerPropertise.GainMenmery(int.Parse(StrArray[1]));
                break;
            case "想象力":
                Player.Instance.playerPropertise.GainImaginary(int.Parse(StrArray[1]));
                break;
            case "智商":
                Player.Instance.playerPropertise.GainWisdom(int.Parse(StrArray[1]));
                break;
            default:
                Debug.LogError("SomethingWrong");
                break;
        }
    }
    /// <summary>
    /// multiple = round(charm^0.7 / 10, 2). Example: charm 100 gives 25.12 / 10, rounded to 2.51;
    /// charm 0 gives 0, so callers then use a ×1 factor.
    /// </summary>
    public float GetTaskMultiple()
    {
        float n = 0.7f;
        float t = 10;
        float charm = Player.Instance.playerPropertise.GetDisplayCharm;
        return (float)Math.Round(Math.Pow(charm, n) / t, 2);
    }

    /// <summary>
    /// Preview text for DoTaskEffect. It uses the same formula and truncation, so the shown amount
    /// equals the amount granted, while the shown factor is rounded to two places. Example: stat
    /// 100 and "贡献值：2" show "贡献值+22(加成2.26倍)".
    /// </summary>
    public string GetTaskEffectStr(string Effect, 角色属性名 InfluencePropertise)
    {
        string[] StrArray = Regex.Split(Effect, "：");
        switch (StrArray[0])
        {
            case "贡献值":
                float TaskGainContribution = ((GetPropertiseEfficiency(InfluencePropertise) + 1) * int.Parse(StrArray[1]) * 5);
                return "贡献值+" + (int)TaskGainContribution + "(加成" + Math.Round(GetPropertiseEfficiency(InfluencePropertise) + 1, 2) + "倍)";
            case "人脉":
                float TaskGainPeopleRelationship = ((GetPropertiseEfficiency(InfluencePropertise) + 1) * int.Parse(StrArray[1]) * 1);
                return "人脉+" + (int)TaskGainPeopleRelationship + "(加成" + Math.Round(GetPropertiseEfficiency(InfluencePropertise) + 1, 2) + "倍)";
            case "心情":
                return "心情+" + int.Parse(StrArray[1]);
            case "健康":
                return "健康+" + int.Parse(StrArray[1]);
            case "现金":
                return "现金+" + int.Parse(StrArray[1]);
            case "记忆力":
                return "记忆力+" + int.Parse(StrArray[1]);
            case "想象力":
                return "想象力+" + int.Parse(StrArray[1]);
            case "智商":
                return "智商+" + int.Parse(StrArray[1]);
            default:
                Debug.LogError("SomethingWrong");
                return String.Empty;
        }
    }
    /// <summary>
    /// Preview text for DoNewTaskEffect. The amount is rounded to two places and not truncated, and
    /// the factor is printed as 1 + GetTaskMultiple().
    /// </summary>
    public string GetNewTaskEffectStr(string Effect)
    {
        string[] StrArray = Regex.Split(Effect, "：");
        switch (StrArray[0])
        {
            case "贡献值":
                float TaskGainContribution = (GetTaskMultiple() + 1) * int.Parse(StrArray[1]) * 5;
                return "贡献值+" + Math.Round(TaskGainContribution, 2) + "(加成" + (1 + GetTaskMultiple()) + "倍)";
            case "人脉":
                float TaskGainPeopleRelationship = (GetTaskMultiple() + 1) * int.Parse(StrArray[1]) * 1;
                return "人脉+" + Math.Round(TaskGainPeopleRelationship, 2) + "(加成" + (1 + GetTaskMultiple()) + "倍)";
            case "心情":
                return "心情+" + int.Parse(StrArray[1]);
            case "健康":
                return "健康+" + int.Parse(StrArray[1]);
            case "现金":
                return "现金+" + int.Parse(StrArray[1]);
            case "记忆力":
                return "记忆力+" + int.Parse(StrArray[1]);
            case "想象力":
                return "想象力+" + int.Parse(StrArray[1]);
            case "智商":
                return "智商+" + int.Parse(StrArray[1]);
            default:
                Debug.LogError("SomethingWrong");
                return String.Empty;
        }
    }
    /// <summary>
    /// efficiency = stat^0.55 / 10 for imaginary, wisdom or memory. Example: 100^0.55 ≈ 12.59,
    /// which gives 1.259. Any other attribute logs an error and returns 1, so callers apply a ×2
    /// factor.
    /// </summary>
    public float GetPropertiseEfficiency(角色属性名 InfluencePropertise)
    {
        float n = 0.55f;
        float t = 10;
        switch (InfluencePropertise)
        {
            case 角色属性名.想象力:
                float xiangxiang = Player.Instance.playerPropertise.GetDisplayImaginary;
                return (float)(Math.Pow(xiangxiang, n) / t);
            case 角色属性名.智商:
                float zhishang = Player.Instance.playerPropertise.GetDisplayWisdom;
                return (float)(Math.Pow(zhishang, n) / t);
            case 角色属性名.记忆力:
                float jiyili = Player.Instance.playerPropertise.GetDisplayMenmery;
                return (float)(Math.Pow(jiyili, n) / t);
            default:
                Debug.LogError("SomethingWrong");
                return 1;
        }
    }
    /// <summary>
    /// Moves forward one enum step while the index is below 8; otherwise it ends the game. The year
    /// is updated before Timer, InteractiveManager, the event and SubjectManager are told, so they
    /// see the new year. The event is invoked without a null check, so Start's subscriptions must
    /// already exist.
    /// </summary>
    public void NextSchoolYear()
    {
        int currentYearIndex = (int)CurrentSchoolYear;
        Debug.Log("currentSchoolYear" + currentYearIndex);
        if (currentYearIndex < 8)
        {
            CurrentSchoolYear = (SchoolYear)(currentYearIndex + 1);
            Timer.Instance.SchoolYearBeggin();
            InteractiveManager.Instance.NewYearBeggin();
            SchoolYearBegginEvent();
            SubjectManager.Instance.NextSemester();
        }
        else
        {
            GameEnd();
        }
    }
    /// <summary>
    /// Setting the save flag to 0 makes the next GameBeggin start a new game instead of loading.
    /// Only this ending runs the achievement check; GameLose skips it.
    /// </summary>
    public void GameEnd()
    {
        gameCover.gameObject.SetActive(true);
        PlayerPrefs.SetInt("有存档3.0", 0);
        AchivementSystem.Instance.AchivementCheck();
        StartCoroutine(gameCover.GameOver());
    }
    public void GameLose()
    {
        gameCover.gameObject.SetActive(true);
        PlayerPrefs.SetInt("有存档3.0", 0);
        StartCoroutine(gameCover.GameOver());
    }
    AndroidJavaObject currentActivity = null;
    /// <summary>
    /// Looks up UnityPlayer.currentActivity once and caches it for the Test methods. The local jc
    /// shadows the field of the same name, which stays unset.
    /// </summary>
    public AndroidJavaObject GetCurrentActivity()
    {
        if (currentActivity == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        return currentActivity;
    }

    static string APP_ID = "YOUR_4399_APP_ID";
    static string BANNER_POS_ID = "1";
    static string SPLASH_POS_ID = "2";
    static string INTERSTITIAL_POS_ID = "3";

    /// <summary>
    /// AndroidJavaProxy for the Java listener interface. Unity routes each Java callback to the C#
    /// method with the same name, so these method names must match the interface exactly.
    /// </summary>
    internal class OnAuVideoAdListenerProxy : AndroidJavaProxy
    {
        public OnAuVideoAdListenerProxy() : base("com.mob4399.adunion.listener.OnAuVideoAdListener")
        {
        }

        void onVideoAdLoaded()
        {

        }

        void onVideoAdShow()
        {

        }

        void onVideoAdFailed(string message)
        {
            MessageManager.Instance.ShowMessageImmediate("广告没准备好，请稍后播放,或者重新进入游戏。", MessageColor.Red);
        }

        void onVideoAdClicked()
        {

        }

        void onVideoAdClosed()
        {

        }

        void onVideoAdComplete()
        {
            // Completion is the only callback that gives a reward; failure shows a message and the
            // others do nothing.
            GameManager.Instance.VideoSuceessFor4399();
        }
    }

    public void Test1()
    {
        // Calls Java methods on the current activity by name, so each string must match a method
        // on that activity class.
        GetCurrentActivity().CallStatic("Init4399Ads", GetCurrentActivity(), APP_ID, new OnAuInitListenerProxy());
    }
    public void Test2()
    {
        GetCurrentActivity().Call("InitVideo", GetCurrentActivity(), "YOUR_VIDEO_POS_NAME", new OnAuVideoAdListenerProxy());
    }
    public void Test3()
    {
        GetCurrentActivity().CallStatic("Check", GetCurrentActivity());
    }
    public void Test4()
    {
        // Test4 and Test5 run their Java calls through RunOnUIThread; Test2 and Test6 make the
        // same calls directly from the calling thread.
        AdUnionContext.GetInstance().RunOnUIThread(new AndroidJavaRunnable(() => { GetCurrentActivity().Call("InitVideo", GetCurrentActivity(), "YOUR_VIDEO_POS_NAME", new OnAuVideoAdListenerProxy()); }));
    }

    public void Test5()
    {
        AdUnionContext.GetInstance().RunOnUIThread(new AndroidJavaRunnable(() => { GetCurrentActivity().Call("ShowVideo"); }));
    }
    public void Test6()
    {
        GetCurrentActivity().Call("ShowVideo");
    }
    #region 返回主菜单
    /// <summary>
    /// 返回主菜单
    /// </summary>
    public void ReturnToMain()
    {
        StartCoroutine(DoReturnToMain());
    }

    /// <summary>
    /// The fade-in is awaited before gameCover.Load begins, so loading starts only once the cover
    /// is fully shown.
    /// </summary>
    IEnumerator DoReturnToMain()
    {
        gameCover.Invisibla();
        yield return StartCoroutine(gameCover.GetComponent<UIAnimation>().FadeIn(0.3f));
        StartCoroutine(gameCover.Load());
    }
    #endregion
    /// <summary>
    /// Save flag handling: if the key is missing it is created as 0 and a new game starts; 0 starts
    /// a new game and 1 loads the save. Any other stored value does neither, so the scene starts
    /// neither a new game nor a load.
    /// </summary>
    public void GameBeggin()
    {
        if (PlayerPrefs.HasKey("有存档3.0"))
        {
            int saveState = PlayerPrefs.GetInt("有存档3.0");
            if (saveState == 0)
            {
                StartCoroutine(DoGameBeggin());
            }
            else if (saveState == 1)
            {
                LoadAllDate();
            }
        }
        else
        {
            PlayerPrefs.SetInt("有存档3.0", 0);
            StartCoroutine(DoGameBeggin());
        }
    }
    /// <summary>
    /// Runs every manager's initialiser and resets the ad counter before waiting on the cover's
    /// opening, so the opening line is spoken only after both. Only Feifei's world creates an
    /// OfficeManager.
    /// </summary>
    IEnumerator DoGameBeggin()
    {
        gameCover.gameObject.SetActive(true);
        Player.Instance.初始化();
        CharacterManager.Instance.初始化();
        SubjectManager.Instance.初始化();
        Timer.Instance.SetActionPointAtBegginning(1);
        InteractiveManager.Instance.初始化();
        AchivementSystem.Instance.初始化();
        GlobalMemery.GameBeggin();
        myTable.SetMyTablePanel();
        ResetAdsTime();

        yield return StartCoroutine(gameCover.GameBeggin());
        if (WhosWorld.Equals(MainCharacterName.Pipi))
        {
            DialogueManager.Instance.SayMyWord("今天是开学第一天，向往已久的大学生活真的开始了呢。总而言之，先用电脑选课吧。");
        }
        else if (WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            DialogueManager.Instance.SayMyWord("大学第一天，全都是新东西，多看多学吧。；毕竟是学计算机的，如果要编程做项目就打开电脑的ZCODE吧。；项目的下载量毕竟会影响就业啊，况且如果项目发布了用的人多没准还能赚钱呢。；如果心情差就看看手机里的视频吧，视频每天都会刷新，希望能推荐给我好看的视频。");
        }
        else if (WhosWorld.Equals(MainCharacterName.Feifei))
        {
            DialogueManager.Instance.SayMyWord("大学第一天呢，超期待~~~！画个淡妆然后到处看看有啥新玩意吧。");
            officeManager = new OfficeManager();
            officeManager.初始化();
        }
    }
    #region 保存游戏
    /// <summary>
    /// Writes this class's part first, then each manager's. SaveDate sets the save flag to 1 after
    /// its file is written, so a throw during serialisation leaves the flag unchanged.
    /// </summary>
    public void SaveAllDate()
    {
        SaveDate();
        Player.Instance.SaveDate();
        CharacterManager.Instance.SaveDate();
        SubjectManager.Instance.SaveDate();
        InteractiveManager.Instance.SaveDate();
        AchivementSystem.Instance.SaveDate();
    }
    #endregion

    #region 载入游戏
    /// <summary>
    /// GlobalMemery is reset before LoadGame adds saved buffs into it. The fade-out is started but
    /// not awaited, so loading goes on during the fade. LoadGame must run before the OfficeManager
    /// is built from loadedStudentInformation.
    /// </summary>
    public void LoadAllDate()
    {
        gameCover.gameObject.SetActive(true);
        //全局回忆            
        GlobalMemery.GameBeggin();
        StartCoroutine(gameCover.GetComponent<UIAnimation>().FadeOut(0.5f));

        //加载GameManager数据
        LoadGame();

        //加载Player数据
        Player.Instance.LoadGame();

        //加载CharacterManager数据
        CharacterManager.Instance.LoadGame();

        //加载SubjectManager数据
        SubjectManager.Instance.LoadGame();

        //加载Timer数据
        Timer.Instance.DeterminMaxActionPoint();

        //加载InteractiveManager数据
        InteractiveManager.Instance.LoadGame();

        AchivementSystem.Instance.LoadGame();

        myTable.SetMyTablePanel();

        InteractiveManager.Instance.CheckGift();

        // Two Invoke delays put the place-event check before the return line. Both methods are
        // found by their string names.
        Invoke("CheckAllPlaveEvent", 0.1f);
        Invoke("SayReturnGame", 0.2f);
        if (WhosWorld.Equals(MainCharacterName.Feifei))
        {
            officeManager = new OfficeManager(loadedStudentInformation);
            officeManager.LoadGame();
        }
    }

    void CheckAllPlaveEvent()
    {
        EventManager.Instance.CheckAllPlaceEvent();
    }

    private void SayReturnGame()
    {
        DialogueManager.Instance.SayMyWord("好像做了一个梦，梦见自己是游戏里的人。。。；真奇怪。");
    }
    #endregion

    #region 记录存档
    /// <summary>
    /// The health-buff dictionary is flattened into a list of Buff objects, and the office student
    /// data is included only for Feifei. The whole GameManagerSaver is written to gamesave.save
    /// under persistentDataPath with BinaryFormatter.
    /// </summary>
    public void SaveDate()
    {
        GameManagerSaver data = new GameManagerSaver();

        //设置游戏状态数据
        data.BuffList = new List<Buff>();
        foreach (var healthBuff in GlobalMemery.HealthBuffDic)
        {
            Buff b = new Buff() { BuffName = healthBuff.Key, BuffRemain = healthBuff.Value };
            data.BuffList.Add(b);
        }
        data.CurrentYear = CurrentSchoolYear;

        //设置时间数据

        data.Day = Timer.Instance.GetDay;
        data.ActionPoint = Timer.Instance.GetActionPoint;
        data.AdsHasShow = AdsHasShow;
        //设置场景数据
        data.行动力减少系数 = PlaceManager.Instance.行动力减少系数;
        data.MaxActionPointAddtion = Timer.Instance.GetMaxActionPointAddition;
        if (WhosWorld.Equals(MainCharacterName.Feifei))
        {
            data.studentInformation = officeManager.studentInformation;
        }

        BinaryFormatter bf = new BinaryFormatter();
        using FileStream file = File.Create(Application.persistentDataPath + "/gamesave.save");
        bf.Serialize(file, data);
        file.Close();
        // Set only after Serialize returns, so the flag is 1 only when the file write got this
        // far.
        PlayerPrefs.SetInt("有存档3.0", 1);
    }
    #endregion

    #region 读取存档
    /// <summary>
    /// 读取存档
    /// </summary>
    public void LoadGame()
    {
        // If the file is missing, nothing is loaded and the current state stays as it is.
        // Dictionary.Add throws on a buff name that is already present, so the buff dictionary
        // must not hold those keys yet.
        if (File.Exists(Application.persistentDataPath + "/gamesave.save"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Open(Application.persistentDataPath + "/gamesave.save", FileMode.Open);
            GameManagerSaver data = (GameManagerSaver)bf.Deserialize(file);
            file.Close();
            foreach (var buff in data.BuffList)
            {
                GlobalMemery.HealthBuffDic.Add(buff.BuffName, buff.BuffRemain);
            }
            CurrentSchoolYear = data.CurrentYear;
            Timer.Instance.SetDay = data.Day;
            Timer.Instance.SetMaxActionPointAddition = data.MaxActionPointAddtion;

            Timer.Instance.SetActionPoint = data.ActionPoint;
            AdsHasShow = data.AdsHasShow;
            PlaceManager.Instance.行动力减少系数 = data.行动力减少系数;
            if (WhosWorld.Equals(MainCharacterName.Feifei))
            {
                // Only stored at this point; LoadAllDate uses it to build the OfficeManager.
                loadedStudentInformation = data.studentInformation;
            }
        }
        else
        {
        }
    }
    #endregion
    public void ShowDebugMessage(string str)
    {
        // Appends with no separator, so callers add their own line breaks.
        DebugText.text += str;
    }
}
[System.Serializable]
public class Video
{
    public VideoType videoType;
    public string VideoName;
    public string VideoLevel;
    public Video(string videoType, string videoName, string videoLevel)
    {
        // Enum.Parse needs the exact member name, case-sensitive, and throws ArgumentException for
        // any other string.
        this.videoType = (VideoType)Enum.Parse(typeof(VideoType), videoType);
        VideoName = videoName;
        VideoLevel = videoLevel;
    }
}

[System.Serializable]
public class DisplayVideo
{
    /// <summary>
    /// Starts unwatched; WatchThis is the only way to set the flag, and nothing here clears it.
    /// </summary>
    public Video video;
    bool IsWatched;
    public bool GetIsWatch { get{ return IsWatched;}}
    public DisplayVideo(Video video)
    {
        this.video = video;
        IsWatched = false;
    }
    public void WatchThis()
    {
        IsWatched = true;
    }
}

[System.Serializable]
public class BorrowHistory
{
    public int PopularScienceBorrowNum;
    public int ClassicsBorrowNum;
    public int ArtsBorrowNum;
    /// <summary>
    /// Sum of the three category counters.
    /// </summary>
    public int GetTotalBorrowNum { get { return PopularScienceBorrowNum + ClassicsBorrowNum + ArtsBorrowNum; } }
    public BorrowHistory() { }
}
public class EmailInBox
{
    public OriginEmail email;
    public bool EmailIsCheck;
    /// <summary>
    /// A new inbox entry always starts as unchecked.
    /// </summary>
    public EmailInBox(OriginEmail email)
    {
        this.email = email;
        EmailIsCheck = false;
    }
}




/// 交互item
public class InteractiveItem : MonoBehaviour { }

/// 交互物
public class InteractiveLabel : MonoBehaviour{ }
