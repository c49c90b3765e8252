/*
 * Lets the player unlock a character with a redeem code that a remote service checks.
 * SetExchangeKeySystem(character) must run first, because it stores the character that
 * TryExchange, OpenExchangeUrl and the request form all branch on, and it fills the prompt text by
 * character and build package. TryExchange refuses a character whose PlayerPrefs unlock flag is
 * already 1. Otherwise it starts the waiting counter and runs DoGetKuaibaoExchange, which first
 * fetches a timestamp through GetTime and then posts the signed form. The reply ends in
 * ExchangeSucced, which saves the flag and closes the panel, or in ExchangeFailure, which shows a
 * reason and re-enables the confirm button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine.Networking;

public class CheckTaldariaKey : MonoBehaviour
{
    public InputField inputField;
    public Button ComfirmButton;
    public Button ReturnButton;
    public Text Title;
    public Text Url;
    public Text ExchangeSuccess;
    MainCharacterName mainCharacterName;

    public Toggle toggle;
    /// <summary>
    /// Timestamp text from GetTime; it is sent as ts and is also part of the token, so it must be
    /// set before the form is built.
    /// </summary>
    string NowTime;
    /// <summary>
    /// True from ExchangeBeggin until a success or failure; while it is true, Update advances the
    /// waiting counter.
    /// </summary>
    bool IsChecking;
    public Text Message;
    /// <summary>
    /// Seconds shown in the waiting message; it rises by one each time a timer period passes.
    /// </summary>
    float sinceExchangeBeggin;
    bool istoggleOn;
    string ExChangeUrl4399 = "http://fahao.4399.cn/libao-wap-id-76537.html?from=singlemessage&isappinstalled=0";

    string ExChangeUrlKuaibao = "https://m.3839.com/article/893297.html";

    string ExChangeUrl4399Feifei = "http://fahao.4399.cn/libao-wap-id-77642.html";

    string ExChangeUrlKuaibaoFeifei = "https://m.3839.com/article/893297.html";
   string url = "http://huodong.4399.com/hykb/admincdkey/codesapi.php";

    string timeURL = "http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=2";


    /// <summary>
    /// time adds up frame time and is compared with timer (one second) in Update.
    /// </summary>
    float time = 1f;
    float timer = 1f;
    
    /// <summary>
    /// Resets the panel, stores the character for later calls, and picks the prompt texts by
    /// LoadGame.packageFor. A character other than the two handled leaves the texts as they were.
    /// </summary>
    public void SetExchangeKeySystem(MainCharacterName mainCharacterName)
    {
        ClearText();
        this.mainCharacterName = mainCharacterName;
        if (mainCharacterName.Equals(MainCharacterName.Taldaria))
        {
            if (LoadGame.packageFor.Equals(PackageFor.For4399))
            {
                Title.text = "听说在4399游戏盒中有小胡兑换码获取，快去看看吧~~";
                Url.text = "点击获取兑换码";
            }
            else
            {
                Title.text = "没有小胡兑换码？没关系，点击下方链接查看获取教程！";
                Url.text = "查看兑换码获取教程";
            }

        }
        else if (mainCharacterName.Equals(MainCharacterName.Feifei))
        {
            if (LoadGame.packageFor.Equals(PackageFor.For4399))
            {
                Title.text = "听说在4399游戏盒中有菲菲兑换码获取，快去看看吧~~";
                Url.text = "点击获取兑换码";

            }
            else
            {
                Title.text = "没有菲菲兑换码？没关系，点击下方链接查看获取教程！";
                Url.text = "查看兑换码获取教程";
            }
        }
    }
    /// <summary>
    /// Empties the message and input and re-enables the confirm button, so a panel left after a
    /// failure starts fresh.
    /// </summary>
    void ClearText()
    {
        Message.text = string.Empty;
        inputField.text = string.Empty;
        ComfirmButton.interactable = true;
    }
    /// <summary>
    /// Sets the prompt by package alone; it does not clear the panel or change the stored
    /// character.
    /// </summary>
    void SetExchangeKeySystem()
    {
        if (LoadGame.packageFor.Equals(PackageFor.For4399))
        {
            Title.text = "听说在4399游戏盒中有兑换码获取，快去看看吧~~";
            Url.text = "点击获取兑换码";
        }
        else
        {
            Title.text = "没有小胡兑换码？没关系，点击下方链接查看获取教程！";
            Url.text = "查看兑换码获取教程";
        }
    }
    /// <summary>
    /// Opens the code page for the stored character and package; a character other than the two
    /// handled opens nothing.
    /// </summary>
    public void OpenExchangeUrl()
    {
        switch (mainCharacterName)
        {
            case MainCharacterName.Taldaria:
                if (LoadGame.packageFor.Equals(PackageFor.For4399))
                {
                    Application.OpenURL(ExChangeUrl4399);
                }
                else
                {
                    Application.OpenURL(ExChangeUrlKuaibao);
                }
                break;
            case MainCharacterName.Feifei:
                if (LoadGame.packageFor.Equals(PackageFor.For4399))
                {
                    Application.OpenURL(ExChangeUrl4399Feifei);
                }
                else
                {
                    Application.OpenURL(ExChangeUrlKuaibaoFeifei);
                }
                break;
        }

    }

    /// <summary>
    /// ExchangeBeggin sets time to 1, so the first frame after it already passes the check: it
    /// shows 0, moves the counter to 1 and resets time. Each later second then shows the next
    /// count.
    /// </summary>
    void Update()
    {
        if (IsChecking)
        {
            time = time + Time.deltaTime;
            if (time >= timer)
            {
                Message.text = "兑换中。。（" + sinceExchangeBeggin.ToString() + "）";
                sinceExchangeBeggin++;
                time = 0f;

            }
        }
    }

    /// <summary>
    /// Spaces are removed from the typed code before sending. Once a character's flag is 1, further
    /// attempts only show the repeat message.
    /// </summary>
    public void TryExchange()
    {
        switch (mainCharacterName)
        {
            case MainCharacterName.Taldaria:
                int flag = PlayerPrefs.GetInt("小胡已解锁", 0);
                if (flag == 0)
                {
                    ExchangeBeggin();
                    string value = inputField.text;
                    value = value.Replace(" ", string.Empty);
                    Debug.Log(value);
                    StartCoroutine(DoGetKuaibaoExchange(value));
                }
                else
                {
                    Message.text = "您已成功兑换，请勿重复兑换！";
                }
                break;
            case MainCharacterName.Feifei:
                int flag2 = PlayerPrefs.GetInt("菲菲已解锁", 0);
                if (flag2 == 0)
                {
                    ExchangeBeggin();
                    string value2 = inputField.text;
                    value2 = value2.Replace(" ", string.Empty);
                    Debug.Log(value2);
                    StartCoroutine(DoGetKuaibaoExchange(value2));
                }
                else
                {
                    Message.text = "您已成功兑换，请勿重复兑换！";
                }
                break;
        }
    }

    /// <summary>
    /// Fetches the time text with a 10 second timeout. The body is split on '=', and the part after
    /// the first '=' loses its last three characters: a body 'x=1234567890123' gives '1234567890'.
    /// On a request error only the failure message is shown and NowTime keeps its earlier value.
    /// </summary>
    IEnumerator GetTime()
    {
        UnityWebRequest webRequest = new UnityWebRequest(timeURL);
        webRequest.timeout = 10;
        DownloadHandlerBuffer dH = new DownloadHandlerBuffer();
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
            string[] substrings = webRequest.downloadHandler.text.Split('=');
            NowTime = substrings[1].Substring(0,substrings[1].Length - 3);
        }
    }

    /// <summary>
    /// Waits for GetTime, then posts the device id (with '-' and ':' removed), the action,
    /// timestamp, key, and the game id and secure value for the character. The token is the
    /// lowercase MD5 of a fixed salt, the timestamp, '|', the key and '$', which ties it to the ts
    /// and key fields. A reply whose characters 8 to 10 read '100' counts as success; any other
    /// three characters there are passed to ExchangeFailure as the code.
    /// </summary>
    public IEnumerator DoGetKuaibaoExchange(string key)
    {
        yield return StartCoroutine(GetTime());
        Debug.Log(NowTime);
        WWWForm form = new WWWForm();
        string deviceId = SystemInfo.deviceUniqueIdentifier;
  
        deviceId = deviceId.Replace("-", string.Empty);
        deviceId = deviceId.Replace(":", string.Empty);
        form.AddField("device", deviceId);
        form.AddField("ac", "checkkey");
        form.AddField("ts", NowTime);
        form.AddField("key", key);
        if (mainCharacterName.Equals(MainCharacterName.Taldaria))
        {
            Debug.Log("taldaria");
            form.AddField("gid", "YOUR_GAME_ID_TALDARIA");
            form.AddField("secure", "YOUR_SECURE_KEY_TALDARIA");
        }
        else
        {
            Debug.Log("feifei");
            form.AddField("gid", "YOUR_GAME_ID_FEIFEI");
            form.AddField("secure", "YOUR_SECURE_KEY_FEIFEI");
        }
        form.AddField("token", UserMd5("YOUR_TOKEN_SALT"  + NowTime + "|" + key + "$"));
        UnityWebRequest webRequest = UnityWebRequest.Post(url, form);

        DownloadHandlerBuffer dH = new DownloadHandlerBuffer();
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
            if (webRequest.downloadHandler.text.Substring(8,3) == "100")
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
    /// Hashes the UTF-8 bytes, writes each byte as two uppercase hex digits, then lowercases the
    /// result, so the 16-byte digest becomes a 32-character string.
    /// </summary>
    private string UserMd5(string str)
    {
        string cl = str;
        StringBuilder sb = new StringBuilder();
        MD5 md5 = MD5.Create();//实例化一个md5对像
                               // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
        byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(cl));
        for (int i = 0; i < s.Length; i++)
        {
            sb.Append(s[i].ToString("X2"));

        }
       return sb.ToString().ToLower();

    }

    /// <summary>
    /// Starts the waiting display and blocks a second submit by disabling the confirm button until
    /// a result arrives.
    /// </summary>
    public void ExchangeBeggin() {
        IsChecking = true;
        sinceExchangeBeggin = 0;
        time = 1f;
        ComfirmButton.interactable = false;
    }
    /// <summary>
    /// Maps known service codes to messages. Anything else, including the network-error text passed
    /// by the request methods, is shown after the generic failure prefix.
    /// </summary>
    public void ExchangeFailure(string Code) {
        IsChecking = false;

        if (Code == "103")
        {
            Message.text = "兑换失败！失败原因为:兑换码错误！";
        }
        else if(Code == "104")
        {
            Message.text = "兑换失败！失败原因为：兑换码不存在！";
        }
        else if (Code == "108")
        {
            Message.text = "兑换失败！失败原因为:兑换码已经使用过！";
        }
        else if (Code == "107")
        {
            Message.text = "兑换失败！失败原因为:兑换码过期！";
        }
        else if (Code == "105")
        {
            Message.text = "兑换失败！失败原因为:兑换码维护中！";
        }
        else if (Code == "112")
        {
            Message.text = "兑换失败！失败原因为:兑换码类型错误！";
        }
        else if (Code == "115")
        {
            Message.text = "兑换失败！失败原因为:安全码错误！";
        }
        else if (Code == "116")
        {
            Message.text = "兑换失败！失败原因为:设备信息出错！";
        }
        else
        {
            Message.text = "兑换失败！失败原因为:" + Code;
        }
        ComfirmButton.interactable = true;
    }
    /// <summary>
    /// Saves the unlock flag for the stored character and refreshes the character selection panel
    /// so the unlock shows, then closes this panel.
    /// </summary>
    public void ExchangeSucced() {
        IsChecking = false;
        Message.text = "解锁成功！";
        if (mainCharacterName.Equals(MainCharacterName.Taldaria))
        {
            PlayerPrefs.SetInt("小胡已解锁", 1);
        }
        else if (mainCharacterName.Equals(MainCharacterName.Feifei))
        {
            PlayerPrefs.SetInt("菲菲已解锁", 1);
        }
        FindObjectOfType<LoadGame>().ShowSelectCharacterPanel();
        Return();
    }

    /// <summary>
    /// Closes the panel with the parent UIAnimation's 0.2 second scale-out; the coroutine runs on
    /// this component.
    /// </summary>
    public void Return()
    {
        StartCoroutine(GetComponentInParent<UIAnimation>().ScaleOut(0.2f));
    }
}
