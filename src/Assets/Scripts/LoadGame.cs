/*
 * Drives a Unity start menu: Start requests Android permissions, wires the character buttons,
 * turns off Unity Analytics and performance reporting, then plays a platform-dependent intro that
 * ends by fading out the black cover. Menu buttons call the public methods, which play a confirm
 * sound and run coroutines that fade blakCover in, change a panel or load a scene, and fade it out
 * again. The chosen hero lives in the static CurrentSelectCharacter and is written to PlayerPrefs
 * only when a new game loads. The key-exchange coroutines first run GetTime to fill NowTime, then
 * post a form signed with an MD5 token built from that timestamp.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Text;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Android;
using AdUnion;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class LoadGame : MonoBehaviour
{
    private AsyncOperation async;
    /// <summary>
    /// Passed to AdUnionSDK.Init by InitAdsSdk.
    /// </summary>
    private static string APP_ID = "YOUR_ADUNION_APP_ID";
    private float OriginRight;
    private float width;
    /// <summary>
    /// Compared by 强更判断 with a year*100+month number, so it must use the same form; month 7 of year
    /// Y is Y*100+7.
    /// </summary>
    [SerializeField]private int NextVersionTime;
    /// <summary>
    /// Filled by GetTime and read as the "ts" field and token input of both exchange requests.
    /// </summary>
    string NowTime;
    /// <summary>
    /// Full-screen overlay whose UIAnimation component does every fade in this class: FadeIn hides
    /// the screen, FadeOut reveals it.
    /// </summary>
    [SerializeField] private Image blakCover;
    [SerializeField] private UIAnimation CharacterUpGradePanel;
    [SerializeField] private GameObject SelectCharacterPanel;
    [SerializeField] private GameObject ContinueGameButton;
    [SerializeField] private UIAnimation EnterKeyPanel;
    [SerializeField] private UIAnimation AchivementPanel;
    /// <summary>
    /// Static, so it is shared by every instance; Start branches on it to pick the intro.
    /// </summary>
    public static PackageFor packageFor = PackageFor.ForKuaibao;
    [SerializeField] private GameObject 更新提示Panel;

    [SerializeField] private Text LoadingText;
    [SerializeField] private UIAnimation SplashFor4399;
    [SerializeField] GameObject kuaibaoText;

    [SerializeField] GameObject cover;
    [SerializeField] GameObject FeifeiCover;
    [SerializeField] private UIAnimation TaldariaCheckKey;
    /// <summary>
    /// Timer for the dots in Update, counting seconds from 0 to 1.
    /// </summary>
    private float progress;
    /// <summary>
    /// Number of dots added since LoadingText was last reset to loadingWord.
    /// </summary>
    private int count;

    /// <summary>
    /// Static, so the choice outlives scene loads; SelectCharacter sets it and Load reads it when
    /// starting a new game.
    /// </summary>
    public static MainCharacterName CurrentSelectCharacter;

    public Button SelectTaldaRiaButton;
    public Button SelectPipiButton;
    public Button SelectFeifeiButton;

    public EnddingSystem enddingSystem;

    private AdUnionContext adUnionContext;

    private AdUnionInterstitial adUnionInterstitial;

    public Text TestText;
    public GameObject KuaibaoVideoPlayer;
    public GameObject bg;

    void Start()
    {
        // The permission requests run before anything else; on the non-ForKuaibao branch a second
        // routine is started below.
        StartCoroutine(askingpermissionRoutine());
        SetButtons();

        #region 屏蔽SDK数据回收

        Analytics.enabled = false;
        Analytics.deviceStatsEnabled = false;
        Analytics.initializeOnStartup = false;
        Analytics.limitUserTracking = false;
        PerformanceReporting.enabled = false;

        #endregion

        // Puts SystemInfo.deviceUniqueIdentifier on screen.
        TestText.text = SystemInfo.deviceUniqueIdentifier;
        #region 平台适配代码

        if (packageFor.Equals(PackageFor.ForKuaibao)) {
            kuaibaoText.gameObject.SetActive(true);
            // GlobalMemery.isShowkuaibao is checked and set here, so the video player stays on
            // only for the first pass through this branch; later passes hide it and show bg.
            if (GlobalMemery.isShowkuaibao) {
                KuaibaoVideoPlayer.gameObject.SetActive(false);
                bg.gameObject.SetActive(true);
            }
            else {
                GlobalMemery.isShowkuaibao = true;
            }
            StartCoroutine(blakCover.GetComponent<UIAnimation>().FadeOut(0.5f));
        }
        else {
            StartCoroutine(askingpermissionRoutine());
            // Invoke looks the method up by name, so renaming ShowSplash would make this call do
            // nothing.
            Invoke("ShowSplash", 0.4f);
        }

        #endregion

        enddingSystem.LoadContent();
    }


    //必须要用到一个权限就要直接在这里填入权限
    private string loadingWord = "Loading";

    /// <summary>
    /// Every entry is passed to Permission.RequestUserPermission by askingpermission.
    /// </summary>
    string[] permissions = new[] {
        "android.permission.INTERNET",          //互联网权限
        "android.permission.READ_PHONE_STATE",  //读取手机权限
        "android.permission.ACCESS_NETWORK_STATE",
        "android.permission.WRITE_EXTERNAL_STORAGE", //文件写入权限
        "android.permission.ACCESS_WIFI_STATE",      //访问WIFI的权限
        "android.permission.ACCESS_COARSE_LOCATION",
        "android.permission.REQUEST_INSTALL_PACKAGES",
        "android.permission.GET_TASKS",
        "android.permission.ACCESS_FINE_LOCATION", //精确定位的权限
        "android.permission.WAKE_LOCK",
    };

    /// <summary>
    /// Sends the full permission list three times, 0.1 s apart.
    /// </summary>
    IEnumerator askingpermissionRoutine() {
        askingpermission();
        yield return new WaitForSeconds(0.1f);
        askingpermission();
        yield return new WaitForSeconds(0.1f);
        askingpermission();
        yield return new WaitForSeconds(0.1f);
    }

    void askingpermission() {
        permissions.ToList().ForEach((s => {
            Debug.Log(s);
            Permission.RequestUserPermission(s);
        }));
    }


    public void InitAdsSdk() {
        adUnionContext = AdUnionContext.GetInstance();
        AdUnionSDK.Init(APP_ID, new OnAuInitListenerProxy());
    }

    void ShowSplash() {
        // GlobalMemery.IsShowSplash makes the splash play only once; later visits just fade the
        // cover out.
        if (!GlobalMemery.IsShowSplash) {
            StartCoroutine(DoShowSplash());
            GlobalMemery.IsShowSplash = true;
        }
        else {
            StartCoroutine(blakCover.GetComponent<UIAnimation>().FadeOut(0.5f));
        }
    }

    /// <summary>
    /// Each step waits for the previous one: 0.6 s fade in, 0.3 s hold, 0.6 s fade out, then the
    /// cover starts fading without being waited on.
    /// </summary>
    IEnumerator DoShowSplash() {
        yield return StartCoroutine(SplashFor4399.FadeIn(0.6f));
        yield return new WaitForSeconds(0.3f);
        yield return StartCoroutine(SplashFor4399.FadeOut(0.6f));
        StartCoroutine(blakCover.GetComponent<UIAnimation>().FadeOut(0.5f));
    }

    AndroidJavaClass jc;

    AndroidJavaObject jo;
    private AndroidJavaObject currentActivity;

    /// <summary>
    /// Looks up UnityPlayer.currentActivity once and caches it in currentActivity for later calls.
    /// </summary>
    public AndroidJavaObject GetCurrentActivity() {
        if (currentActivity == null) {
            currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
                .GetStatic<AndroidJavaObject>("currentActivity");
        }

        return currentActivity;
    }

   
    /// <summary>
    /// Test2 calls through jo, so Init4399Sdk has to run first to assign it.
    /// </summary>
    public void Init4399Sdk() {
        jc = new AndroidJavaClass("cn.m4399.game.MainActivity");
        jo = jc.CallStatic<AndroidJavaObject>("GetInstance");
        jo.Call("initSDK", GetCurrentActivity());
    }

    public void Test2() {
        jo.Call("ShowBuyBox", GetCurrentActivity());
    }

    private void 强更判断() {
        // Builds year*100+month from the device clock so it can be compared with NextVersionTime
        // as one integer; if it is larger, 更新提示Panel is shown.
        int CurrentTime = DateTime.Now.Year * 100 + DateTime.Now.Month;
        if (CurrentTime > NextVersionTime) {
            Show更新提示();
        }
    }

    private void Show更新提示() {
        更新提示Panel.SetActive(true);
    }


    void SetButtons() {
        // Save flag: a missing key is created as 0 and hides Continue, 0 hides it, 1 shows it, and
        // any other value leaves the button as it is in the scene.
        if (PlayerPrefs.HasKey("有存档3.0"))
        {
            int saveState=PlayerPrefs.GetInt("有存档3.0");
            if(saveState==0)
            {
                ContinueGameButton.gameObject.SetActive(false);
            }
            else if(saveState==1)
            {
                ContinueGameButton.gameObject.SetActive(true);
            }
        }
        else
        {
            PlayerPrefs.SetInt("有存档3.0",0);
            ContinueGameButton.gameObject.SetActive(false);
        }

        // Each listener passes a fixed hero to SelectCharacter; calling SetButtons twice would add
        // the listeners twice.
        SelectPipiButton.onClick.AddListener((() => { SelectCharacter(MainCharacterName.Pipi); }));
        SelectTaldaRiaButton.onClick.AddListener((() => { SelectCharacter(MainCharacterName.Taldaria); }));
        SelectFeifeiButton.onClick.AddListener((() => { SelectCharacter(MainCharacterName.Feifei); }));
    }

    /// <summary>
    /// Marks the picked button "已选择" and disables it so it can't be picked again, resets the other
    /// two to "选择" and enabled, then stores the choice in CurrentSelectCharacter.
    /// </summary>
    void SelectCharacter(MainCharacterName mainCharacterName) {
        switch (mainCharacterName) {
            case MainCharacterName.Pipi:
                SelectPipiButton.GetComponentInChildren<Text>().text = "已选择";
                SelectPipiButton.interactable = false;
                SelectTaldaRiaButton.GetComponentInChildren<Text>().text = "选择";
                SelectTaldaRiaButton.interactable = true;
                SelectFeifeiButton.interactable = true;
                SelectFeifeiButton.GetComponentInChildren<Text>().text = "选择";
                CurrentSelectCharacter = MainCharacterName.Pipi;
                break;
            case MainCharacterName.Taldaria:
                SelectPipiButton.GetComponentInChildren<Text>().text = "选择";
                SelectPipiButton.interactable = true;
                SelectFeifeiButton.interactable = true;
                SelectFeifeiButton.GetComponentInChildren<Text>().text = "选择";
                SelectTaldaRiaButton.GetComponentInChildren<Text>().text = "已选择";
                SelectTaldaRiaButton.interactable = false;

                CurrentSelectCharacter = MainCharacterName.Taldaria;
                break;
            case MainCharacterName.Feifei:
                SelectPipiButton.GetComponentInChildren<Text>().text = "选择";
                SelectPipiButton.interactable = true;
                SelectTaldaRiaButton.GetComponentInChildren<Text>().text = "选择";
                SelectTaldaRiaButton.interactable = true;

                SelectFeifeiButton.interactable = false;
                SelectFeifeiButton.GetComponentInChildren<Text>().text = "已选择";
                CurrentSelectCharacter = MainCharacterName.Feifei;
                break;
        }
    }

    /// <summary>
    /// Refreshes the unlock covers from PlayerPrefs, then redraws the three buttons for the current
    /// CurrentSelectCharacter without changing it.
    /// </summary>
    public void ShowSelectCharacterPanel() {
        CheckTaldariaUnlock();
        CheckFeifeiUnlock();
        switch (CurrentSelectCharacter) {
            case MainCharacterName.Pipi:
                SelectPipiButton.GetComponentInChildren<Text>().text = "已选择";
                SelectPipiButton.interactable = false;
                SelectTaldaRiaButton.GetComponentInChildren<Text>().text = "选择";
                SelectTaldaRiaButton.interactable = true;
                SelectFeifeiButton.interactable = true;
                SelectFeifeiButton.GetComponentInChildren<Text>().text = "选择";

                break;
            case MainCharacterName.Taldaria:
                SelectPipiButton.GetComponentInChildren<Text>().text = "选择";
                SelectPipiButton.interactable = true;
                SelectFeifeiButton.interactable = true;
                SelectFeifeiButton.GetComponentInChildren<Text>().text = "选择";
                SelectTaldaRiaButton.GetComponentInChildren<Text>().text = "已选择";
                SelectTaldaRiaButton.interactable = false;

                break;
            case MainCharacterName.Feifei:
                SelectPipiButton.GetComponentInChildren<Text>().text = "选择";
                SelectPipiButton.interactable = true;
                SelectTaldaRiaButton.GetComponentInChildren<Text>().text = "选择";
                SelectTaldaRiaButton.interactable = true;

                SelectFeifeiButton.interactable = false;
                SelectFeifeiButton.GetComponentInChildren<Text>().text = "已选择";

                break;
        }
    }

    void CheckTaldariaUnlock()
    {
        // A missing key reads as 0, so the cover stays up until "小胡已解锁" is set to something other
        // than 0.
        int UnlockState=PlayerPrefs.GetInt("小胡已解锁",0);
        if(UnlockState==0)
        {
            cover.gameObject.SetActive(true);
        }
        else
        {
            cover.gameObject.SetActive(false);
        }
    }

    void CheckFeifeiUnlock()
    {
        int UnlockState = PlayerPrefs.GetInt("菲菲已解锁",0);
        if(UnlockState==0)
        {
            FeifeiCover.gameObject.SetActive(true);
        }
        else
        {
            FeifeiCover.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// First run only creates "完成一局游戏" as 0. When it is 1, the first pass sets PipiCharacterLevel
    /// to 2 and saves; each later pass adds 1 and plays the upgrade panel while the level is below
    /// 10, so 9 becomes 10 and from then on nothing changes.
    /// </summary>
    IEnumerator SetMenu() {
        yield return StartCoroutine(blakCover.GetComponent<UIAnimation>().FadeOut(0.5f));

        if (!PlayerPrefs.HasKey("完成一局游戏")) {
            PlayerPrefs.SetInt("完成一局游戏", 0);
        }
        else {
            int finishedOneGame = PlayerPrefs.GetInt("完成一局游戏");

            if (finishedOneGame == 1) {
                if (!PlayerPrefs.HasKey("PipiCharacterLevel")) {
                    PlayerPrefs.SetInt("PipiCharacterLevel", 2);
                    PlayerPrefs.Save();
                }
                else {
                    int pipiLevel = PlayerPrefs.GetInt("PipiCharacterLevel");
                    if (pipiLevel < 10) {
                        PlayerPrefs.SetInt("PipiCharacterLevel", pipiLevel + 1);

                        StartCoroutine(CharacterUpGradePanel.ScaleIn(0.5f));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds one "。" per second and resets after the third tick, so the text goes "Loading",
    /// "Loading。", "Loading。。", then back to "Loading".
    /// </summary>
    private void Update() {
        if (progress < 1f) {
            progress += Time.deltaTime;
        }
        else {
            LoadingText.text += "。";
            count++;
            if (count >= 3) {
                LoadingText.text = loadingWord;
                count = 0;
            }

            progress = 0;
        }
    }

    public void ReturnToMain() {
        StartCoroutine(DoCloseSelectCharacterPanel());

        SoundManager.Instance.PlayComfirmSound();
    }

    public void Continue() {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(Load(true));
    }

    public void NewGame() {
        // Clears the save flag before loading, so after a new game the Continue button stays
        // hidden until something sets the flag back to 1.
        PlayerPrefs.SetInt("有存档3.0",0);
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(Load(false));
    }

    public void OpenSelectCharacterPanel() {
        StartCoroutine(DoOpenSelectCharacterPanel());

        SoundManager.Instance.PlayComfirmSound();
    }

    /// <summary>
    /// Waits for the cover to go fully opaque before hiding the panel, so the switch is never seen;
    /// the fade out that follows is not waited on.
    /// </summary>
    IEnumerator DoCloseSelectCharacterPanel() {
        yield return StartCoroutine(blakCover.GetComponent<UIAnimation>().FadeIn(0.5f));
        SelectCharacterPanel.SetActive(false);
        StartCoroutine(blakCover.GetComponent<UIAnimation>().FadeOut(0.5f));
    }

    IEnumerator DoOpenSelectCharacterPanel() {
        yield return StartCoroutine(blakCover.GetComponent<UIAnimation>().FadeIn(0.5f));
        SelectCharacterPanel.SetActive(true);
        StartCoroutine(blakCover.GetComponent<UIAnimation>().FadeOut(0.5f));
    }

    public void OpenAchivementPanel() {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(AchivementPanel.ScaleHalfIn(0.2f));
    }

    public void CloseAchivementPanel() {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(AchivementPanel.ScaleHalfOut(0.2f));
    }

    /// <summary>
    /// The cover is fully faded in before any scene load starts.
    /// </summary>
    IEnumerator Load(bool IsContinue) {
        yield return StartCoroutine(blakCover.GetComponent<UIAnimation>().FadeIn(0.5f));

        int nDisPlayProgress = 0;

        // Continue reads the hero saved in "主角"; a missing key or an unknown name falls back to
        // 01-PipiWorld.
        if (IsContinue) {
            if (PlayerPrefs.HasKey("主角")) {
                switch (PlayerPrefs.GetString("主角")) {
                    case "Pipi":
                        async = SceneManager.LoadSceneAsync("01-PipiWorld");
                        break;
                    case "Taldaria":
                        async = SceneManager.LoadSceneAsync("02-TaldariaWorld");
                        break;

                    case "Feifei":
                        async = SceneManager.LoadSceneAsync("03-FeifeiWorld");
                        break;
                    default:
                        async = SceneManager.LoadSceneAsync("01-PipiWorld");
                        break;
                }
            }
            else {
                async = SceneManager.LoadSceneAsync("01-PipiWorld");
            }
        }
        else {
            // A new game records the chosen hero in "主角" before loading its scene, which later
            // lets Continue pick the same scene.
            switch (CurrentSelectCharacter) {
                case MainCharacterName.Pipi:
                    PlayerPrefs.SetString("主角", "Pipi");
                    async = SceneManager.LoadSceneAsync("01-PipiWorld");
                    break;
                case MainCharacterName.Taldaria:
                    PlayerPrefs.SetString("主角", "Taldaria");
                    async = SceneManager.LoadSceneAsync("02-TaldariaWorld");
                    break;
                case MainCharacterName.Feifei:
                    PlayerPrefs.SetString("主角", "Feifei");
                    async = SceneManager.LoadSceneAsync("03-FeifeiWorld");
                    break;
                default:
                    async = SceneManager.LoadSceneAsync("01-PipiWorld");
                    break;
            }
        }


        // Holding activation keeps the new scene from taking over, so async.progress stops at 0.9
        // until activation is allowed again.
        async.allowSceneActivation = false;

        // The counter climbs one step per frame toward the load percentage: at async.progress
        // 0.45, progress becomes 45 and the inner loop runs 45 frames.
        while (async.progress < 0.9f) {
            progress = (int) (async.progress * 100);
            while (nDisPlayProgress < progress) {
                ++nDisPlayProgress;
                yield return new WaitForEndOfFrame();
            }

            yield return null;
        }

        // Once loading reaches 0.9 the target jumps to 100, so the counter walks the rest of the
        // way before the scene is switched on.
        progress = 100.0f;
        while (nDisPlayProgress < progress) {
            ++nDisPlayProgress;
            yield return new WaitForEndOfFrame();
        }

        async.allowSceneActivation = true;
    }

    public void 快爆激活码测试()
    {
        

    }

    public void GetKuaibaoExchange(string key)
    {
        StartCoroutine(DoGetKuaibaoExchange(key));
    }

    public void GetTaldariaExchange(string key)
    {
        StartCoroutine(DoGetTaldariaExchange(key));
    }

        /// <summary>
        /// Splits the response on '=', takes the part after the first one and drops its last three
        /// characters: "a=123456" gives NowTime "123".
        /// </summary>
        IEnumerator GetTime()
    {
        WWW www = new WWW(timeURL);

        while (!www.isDone)
        {
            yield return www;
        }
        string[] TimeArray = www.text.Split(new char[] { '=' });
        
        NowTime = TimeArray[1].Substring(0,TimeArray[1].Length-3);
    }
    public IEnumerator DoGetKuaibaoExchange(string key)
    {
        // Waiting here ensures NowTime is set before it goes into the form and the token.
        yield return StartCoroutine(GetTime());
        Debug.Log(NowTime);
        WWWForm form = new WWWForm();

        form.AddField("secure", "YOUR_SECURE_KEY");
        form.AddField("ac", "checkkey");
        form.AddField("ts", NowTime);
        form.AddField("key", key);
        form.AddField("gid", "YOUR_KUAIBAO_GAME_ID");
        // The token is the lowercase MD5 hex of the salt, the timestamp, "|", the key and "$"; the
        // server reply is only logged.
        form.AddField("token", UserMd5("YOUR_TOKEN_SALT" + NowTime + "|" + key + "$"));

        WWW www = new WWW(url, form);

        yield return www;

        if (www.error != null)
        {

            Debug.Log("php请求错误: 代码为" + www.error);
        }
        else
        {

            Debug.Log("php请求成功" + www.text);
        }
    }

    /// <summary>
    /// Same request as DoGetKuaibaoExchange with its own gid and no "secure" field; the reply is
    /// only logged.
    /// </summary>
    public IEnumerator DoGetTaldariaExchange(string key)
    {
        yield return StartCoroutine(GetTime());
        Debug.Log(NowTime);
        WWWForm form = new WWWForm();
        
        form.AddField("ac", "checkkey");
        form.AddField("ts", NowTime);
        form.AddField("key", key);
        form.AddField("gid", "YOUR_TALDARIA_GAME_ID");
        form.AddField("token", UserMd5("YOUR_TOKEN_SALT" + NowTime + "|" + key + "$"));
        WWW www = new WWW(url, form);

        yield return www;

        if (www.error != null)
        {
            Debug.Log("php请求错误: 代码为" + www.error);
        }
        else
        {
            Debug.Log("php请求成功" + www.text);
        }
    }

    string url = "http://huodong.4399.com/hykb/admincodes/codesapi.php";
    string timeURL = "http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=2";

    /// <summary>
    /// BitConverter.ToString with start 4 and length 8 turns hash bytes 4 to 11 into uppercase
    /// pairs joined by hyphens, 23 characters such as "AB-CD-…".
    /// </summary>
    public string GetMd5Str(string ConvertString)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)), 4, 8);

        return t2;
    }
    /// <summary>
    /// Hex-encodes all 16 MD5 bytes of the UTF-8 input with "X2", then lowercases the result,
    /// giving 32 lowercase hex characters.
    /// </summary>
    private string UserMd5(string str)
    {

        string cl = str;

        StringBuilder sb = new StringBuilder();



        MD5 md5 = MD5.Create();

        byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(cl));

        for (int i = 0; i < s.Length; i++)
        {

            sb.Append(s[i].ToString("X2"));

        }

        return sb.ToString().ToLower();
    }

    public void OpendCheckKeyPanel()
    {
        StartCoroutine(EnterKeyPanel.ScaleIn(0.2f));

    }

    public void OpendCheckTaldariaKeyPanel()
    {
        StartCoroutine(TaldariaCheckKey.ScaleIn(0.2f));
        TaldariaCheckKey.GetComponentInChildren<CheckTaldariaKey>().SetExchangeKeySystem(MainCharacterName.Taldaria);
    }

    /// <summary>
    /// Uses the same TaldariaCheckKey panel as the Taldaria button and sets its CheckTaldariaKey
    /// child to Feifei mode.
    /// </summary>
    public void OpendCheckFeifeiKeyPanel()
    {
        StartCoroutine(TaldariaCheckKey.ScaleIn(0.2f));
        TaldariaCheckKey.GetComponentInChildren<CheckTaldariaKey>().SetExchangeKeySystem(MainCharacterName.Feifei);
    }

    public void OpenKuaibaoWeb()
    {
        Application.OpenURL("https://www.3839.com/a/114111.htm");
    }

    /// <summary>
    /// Application.Quit has no effect in the Unity editor, only in a built player.
    /// </summary>
    public void EndGame()
    {
        Application.Quit();
    }
}
