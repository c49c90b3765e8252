/*
 * Runs a redeem-code screen: the typed code is stripped of spaces, a server timestamp is fetched,
 * and the code is posted with a device id and an MD5 token to a redemption endpoint, whose
 * three-character status decides success or failure. Two PlayerPrefs flags hold the state: one
 * marks that an item was already redeemed and blocks repeat attempts, the other is an on/off
 * setting shown through a toggle. While a request is pending, Update writes a once-per-second
 * counter into the message and the confirm button is disabled. ExchangeFailure and ExchangeSucced
 * end that state, and a success in the in-game situation closes the panel and refreshes the detail
 * box.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ExchangeKeySystem : MonoBehaviour
{
    public InputField inputField;
    public Button ComfirmButton;
    public Button ReturnButton;
    public Text Title;
    public Text Url;
    public Text ExplainText;
    public Text ExchangeSuccess;
    public ExchangeStuation exchangeStuation;
    public Toggle toggle;
    /// <summary>
    /// Server timestamp text set by GetTime; it goes into both the ts field and the token.
    /// </summary>
    private string NowTime;
    /// <summary>
    /// True while a request is pending; Update only counts while it is set.
    /// </summary>
    private bool IsChecking = false;
    public Text Message;
    /// <summary>
    /// Seconds shown in the pending message, counted up by Update.
    /// </summary>
    private float sinceExchangeBeggin = 0;
    /// <summary>
    /// SetExchange does nothing while this is false; SetExchangeKeySystem clears it only around its
    /// own toggle.isOn assignment.
    /// </summary>
    private bool istoggleOn = false;
    private string ExChangeUrl4399 = "http://fahao.4399.cn/libao-wap-id-75954.html?from=singlemessage";
    private string ExChangeUrlKuaibao = "https://m.3839.com/article/893297.html";
    private string url = "http://huodong.4399.com/hykb/admincdkey/codesapi.php";
    private string timeURL = "http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=2";
    private float time = 1f;
    private float timer = 1f;

    private void OnEnable()
    {
        SetExchangeKeySystem();
    }

    private void SetExchangeKeySystem()
    {
        // Only the in-game situation replaces the explanation text; other situations keep the
        // existing text.
        if (exchangeStuation.Equals(ExchangeStuation.InGame))
        {
            ExplainText.text = "兑换成功后可直接获取电动车，即时生效。";

        }
        // Creates the redeemed flag as 0 so it exists before it is read.
        if (!PlayerPrefs.HasKey("已兑换物品"))
        {
            PlayerPrefs.SetInt("已兑换物品", 0);
        }
        // Not redeemed yet: show the hint title and link text for this package build, and hide the
        // toggle and success label.
        if (PlayerPrefs.GetInt("已兑换物品") == 0)
        {
            Title.gameObject.SetActive(true);
            if (LoadGame.packageFor.Equals(PackageFor.For4399))
            {
                Title.text= "听说在4399游戏盒中有兑换码获取，快去看看吧~~";
                Url.text = "点击获取兑换码";
            }
            else
            {
                Title.text = "没有兑换码？没关系，点击下方链接查看获取教程！";
                Url.text = "查看兑换码获取教程";
            }
            Url.gameObject.SetActive(true);
            toggle.gameObject.SetActive(false);
            ExchangeSuccess.gameObject.SetActive(false);
        }
        else
        {
            // Redeemed: the hints are hidden and the success label shown; the toggle appears only
            // in the menu situation.
            Title.gameObject.SetActive(false);
            Url.gameObject.SetActive(false);
            if (exchangeStuation.Equals(ExchangeStuation.InMenu))
                toggle.gameObject.SetActive(true);
            ExchangeSuccess.gameObject.SetActive(true);
        }
        Debug.Log("开启兑换功能" + PlayerPrefs.GetInt("开启兑换功能"));
        istoggleOn = false;

        // When the setting key is absent the toggle keeps its current state.
        if (PlayerPrefs.HasKey("开启兑换功能"))
        {
            if (PlayerPrefs.GetInt("开启兑换功能") == 1)
                toggle.isOn = true;
            else
                toggle.isOn = false;
        }
        istoggleOn = true;
    }

    /// <summary>
    /// Picks the guide page by LoadGame.packageFor, with one page for a single package value and a
    /// second page for every other value.
    /// </summary>
    public void OpenExchangeUrl()
    {
        if (LoadGame.packageFor.Equals(PackageFor.For4399))
        {
            Application.OpenURL(ExChangeUrl4399);
        }
        else
        {
            Application.OpenURL(ExChangeUrlKuaibao);
        }
    }

    private void Update()
    {
        if (IsChecking)
        {
            time += Time.deltaTime;
            // ExchangeBeggin sets time to 1, so the first frame writes (0), then roughly every
            // second (1), (2) and so on.
            if (time >= timer)
            {
                Message.text = "兑换中。。（" + sinceExchangeBeggin + "）";
                sinceExchangeBeggin++;
                time = 0;
            }
        }
    }

    /// <summary>
    /// Stores the exchange setting as on; ExchangeSucced calls this after a redemption.
    /// </summary>
    public void OpenExchangeAbility()
    {
        PlayerPrefs.SetInt("开启兑换功能", 1);
    }

    /// <summary>
    /// Flips the stored setting between 1 and 0; a missing key reads as 0, so the first flip stores
    /// 1.
    /// </summary>
    public void SetExchange()
    {
        if (istoggleOn)
        {
            if (PlayerPrefs.GetInt("开启兑换功能") == 1)
                PlayerPrefs.SetInt("开启兑换功能", 0);
            else
                PlayerPrefs.SetInt("开启兑换功能", 1);
        }
    }
    /// <summary>
    /// Refuses a repeat redemption using the stored flag; otherwise it enters the pending state,
    /// removes every space from the typed code ("AB C" becomes "ABC") and starts the request
    /// coroutine.
    /// </summary>
    public void TryExchange()
    {
        if (!PlayerPrefs.HasKey("已兑换物品"))
        {
            PlayerPrefs.SetInt("已兑换物品", 0);
        }
        if (PlayerPrefs.GetInt("已兑换物品") == 0)
        {
            ExchangeBeggin();
            string key = inputField.text;
            key = key.Replace(" ", string.Empty);
            Debug.Log(key);
            StartCoroutine(DoGetKuaibaoExchange(key));
        }
        else
        {
            Message.text = "您已成功兑换，请勿重复兑换！";
        }
    }

    /// <summary>
    /// Fetches the server time with a 10-second timeout. The reply is split on '=' and the second
    /// piece loses its last three characters, so a reply "a=123456789" gives NowTime "123456".
    /// </summary>
    IEnumerator GetTime()
    {
        UnityWebRequest webRequest = new UnityWebRequest(timeURL);
        webRequest.timeout = 10;
        DownloadHandler dH = new DownloadHandlerBuffer();
        webRequest.downloadHandler = dH;
        yield return webRequest.SendWebRequest();
        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            ExchangeFailure("找不到网络");
            Debug.Log(webRequest.error);
        }
        else
        {
            Debug.Log(webRequest.downloadHandler == null);
            Debug.Log(webRequest.downloadHandler.text);
            var NowTimeArray = webRequest.downloadHandler.text.Split('=');
            NowTime = NowTimeArray[1].Substring(0, NowTimeArray[1].Length - 3);
        }
    }

    /// <summary>
    /// Waits for GetTime to finish before building the form, since the ts field and the token both
    /// need NowTime.
    /// </summary>
    public IEnumerator DoGetKuaibaoExchange(string key)
    {
        yield return StartCoroutine(GetTime());
        Debug.Log(NowTime);
        WWWForm form = new WWWForm();
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        Debug.Log("DeviceID" + SystemInfo.deviceUniqueIdentifier);
        // Dashes and colons are removed from the device id before it is sent.
        deviceId = deviceId.Replace("-", string.Empty);
        deviceId = deviceId.Replace(":", string.Empty);
        Debug.Log("DeviceID" + deviceId);
        form.AddField("secure", "YOUR_SECURE_KEY");
        form.AddField("device", deviceId);
        form.AddField("ac", "checkkey");
        form.AddField("ts", NowTime);
        form.AddField("key", key);//兑换码
        form.AddField("gid", "YOUR_GAME_ID");
        // The token is the lowercase hex MD5 of a fixed prefix, the timestamp, '|', the code and
        // '$'; timestamp 123 with code ABC hashes the prefix followed by "123|ABC$".
        form.AddField("token", UserMd5("YOUR_TOKEN_SALT" + NowTime + "|" + key + "$"));
        UnityWebRequest webRequest = UnityWebRequest.Post(url, form);
        DownloadHandler dH = new DownloadHandlerBuffer();
        webRequest.downloadHandler = dH;
        webRequest.timeout = 10;
        yield return webRequest.SendWebRequest();
        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            Debug.Log(webRequest.error);
            ExchangeFailure("找不到网络");
        }
        else
        {
            // The status is the three characters starting at index 8 of the reply; "100" counts as
            // success and any other code goes to ExchangeFailure.
            if (webRequest.downloadHandler.text.Substring(8, 3) == "100")
            {
                ExchangeSucced();
            }
            else
            {
                ExchangeFailure(webRequest.downloadHandler.text.Substring(8, 3));
            }
        }
    }

    /// <summary>
    /// Hashes the UTF-8 bytes of the input with MD5 and returns the 16 bytes as 32 lowercase hex
    /// characters, two per byte, so 0x0A becomes "0a".
    /// </summary>
    string UserMd5(string str)
    {
        string cl = str;
        //因为string.GetHashCode()在未来版本的.net framework或者.net core可能会改变而导致散列值的结果不同，
        //所以需要选一个算法实现去计算字符串md5或者Sha1
        StringBuilder sb = new StringBuilder();
        MD5 md5 = MD5.Create();
        byte[] s = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(cl));
        for (int i = 0; i < s.Length; i++)
        {
            sb.Append(s[i].ToString("X2"));
        }
        return sb.ToString().ToLower();
    }

    /// <summary>
    /// Enters the pending state: resets the counter, primes the timer so Update writes at once, and
    /// disables the confirm button until a result arrives.
    /// </summary>
    public void ExchangeBeggin()
    {
        IsChecking = true;
        sinceExchangeBeggin = 0;
        time = 1f;
        ComfirmButton.interactable = false;
    }

    /// <summary>
    /// Ends the pending state and maps known server codes to readable reasons; any other text,
    /// including the no-network message, is shown after the generic failure prefix.
    /// </summary>
    public void ExchangeFailure(string Code)
    {
        IsChecking = false;
        if (Code == "103")
            Message.text = "兑换失败！失败原因为:兑换码错误！";
        else if (Code == "104")
            Message.text = "兑换失败！失败原因为：兑换码不存在！";
        else if (Code == "108")
            Message.text = "兑换失败！失败原因为:兑换码已经使用过！";
        else if (Code == "107")
            Message.text = "兑换失败！失败原因为:兑换码过期！";
        else if (Code == "105")
            Message.text = "兑换失败！失败原因为:兑换码维护中！";
        else if (Code == "112")
            Message.text = "兑换失败！失败原因为:兑换码类型错误！";
        else if (Code == "115")
            Message.text = "兑换失败！失败原因为:安全码错误！";
        else if (Code == "116")
            Message.text = "兑换失败！失败原因为:设备信息出错！";
        else
            Message.text = "兑换失败！失败原因为:" + Code;

        // Re-enabling the button lets the player try again after any failure.
        ComfirmButton.interactable = true;
    }

    /// <summary>
    /// The redeemed flag and setting are stored before SetExchangeKeySystem reruns, so the panel
    /// switches to its redeemed layout and the toggle reads on. In the in-game situation the panel
    /// then scales out and the DetailBox in the scene reloads its current commodity.
    /// </summary>
    public void ExchangeSucced()
    {
        IsChecking = false;
        Message.text = "兑换成功！";
        PlayerPrefs.SetInt("已兑换物品", 1);
        OpenExchangeAbility();
        SetExchangeKeySystem();
        ComfirmButton.interactable = true;
        if (exchangeStuation.Equals(ExchangeStuation.InGame))
        {
            Return();
            FindObjectOfType<DetailBox>().GetCurrentCommodity();
        }
    }

    public void Return()
    {
        // Scales the parent UIAnimation out over 0.2 seconds, run as a coroutine on this object.
        StartCoroutine(GetComponentInParent<UIAnimation>().ScaleOut(0.2f));
    }
}
