/*
 * Drives the in-game phone UI. A panel slides sideways by its own width, shows or hides launcher
 * icons for the current world and package, and instantiates app prefabs under Content. Opening an
 * app through an icon locks the icons, hides PullBackButton and hands this panel to the PhoneApp.
 * OpenMap and OpenWeChat instead wire the app's close callback to InteractiveManager. CurrentApp
 * holds the most recently instantiated app, and DoClosePanel destroys it after the slide-out
 * finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PhonePanel : MonoBehaviour
{
    [SerializeField] private Vector2 OriginPos;
    [SerializeField] private Vector2 FinalPos;
    [SerializeField] private float Speed;

    [SerializeField] private GameObject MapAppPreFabs;

    [SerializeField] private GameObject WeChatPreFabs;

    [SerializeField] private GameObject KuaibaoPrefabs;
    [SerializeField]private GameObject GameBoxPrefabs;
    [SerializeField]private GameObject BalabalaPrefabs;

    /// <summary>
    /// Only the latest app is kept here. Each open overwrites it, and DoClosePanel destroys
    /// whatever it refers to at that moment.
    /// </summary>
    private GameObject CurrentApp;

    [SerializeField] private GameObject TencentVideoPrefabs;


    [SerializeField] private Transform Content;

    [SerializeField] private Transform Phone;

    [SerializeField]private Button TencentVideoBtn;
    [SerializeField]private Button WechatIcon;
    [SerializeField]private Button KuaibaoIcon;
    [SerializeField]private Button Icon4399;
    [SerializeField]private Button BalaIcon;

    

    public Button PullBackButton;

    /// <summary>
    /// Runs on every activation, so icon visibility follows the current world and package each time
    /// the panel is shown. The closing UnlockAllIcon call re-enables any icons that an earlier app
    /// locked.
    /// </summary>
    private void OnEnable()
    {
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            // Under Pipi, exactly one of Icon4399 and KuaibaoIcon is shown for the two listed
            // packages; any other PackageFor value leaves both as they were.
            if (GameManager.Instance.packageFor.Equals(PackageFor.For4399))
            {
                KuaibaoIcon.gameObject.SetActive(false);
                Icon4399.gameObject.SetActive(true);
            }
            else if (GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
            {
                KuaibaoIcon.gameObject.SetActive(true);
                Icon4399.gameObject.SetActive(false);
            }

            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
            {
                BalaIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            // In every other world both package-specific icons are hidden, and BalaIcon is shown
            // only for Taldaria.
            KuaibaoIcon.gameObject.SetActive(false);
            Icon4399.gameObject.SetActive(false);
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
            {
                BalaIcon.gameObject.SetActive(true);
            }
        }

        UnlockAllIcon();
    }

    public void ShowIn()
    {
        // Activation must come first, because Unity cannot start a coroutine on an inactive
        // GameObject.
        gameObject.SetActive(true);
        StartCoroutine(DoShowInn());
    }

    IEnumerator DoShowInn()
    {
        // Waits for the slide to finish before fading in PullBackButton over 0.2, so the button
        // never appears while the phone is moving.
        yield return StartCoroutine(DoShowIn());
        StartCoroutine(PullBackButton.GetComponent<UIAnimation>().FadeIn(0.2f));
    }

    IEnumerator DoShowIn()
    {
        // The target comes from the position at the moment of the call: one RectTransform width to
        // the left, with y and z at 0. For example, x 800 with width 400 gives target x 400.
        Vector2 pos = new Vector2(Phone.localPosition.x -
                                  Phone.GetComponent<RectTransform>()
                                      .rect.width, 0);
        while (!Phone.localPosition.Equals(pos))
        {
            // MoveTowards advances at most Speed per frame, not per second, and returns the target
            // exactly once it is within reach, which ends the loop. Speed must be positive, or the
            // loop never finishes.
            Phone.localPosition = Vector3.MoveTowards(Phone.localPosition, pos, Speed);
            yield return null;
        }
    }

    public void ShowOut()
    {
        StartCoroutine(DoShowOut());
    }

    IEnumerator DoShowOut()
    {
        // Mirrors DoShowIn one width to the right, so ShowIn followed by ShowOut returns x to its
        // start if the width has not changed.
        Vector2 pos = new Vector2(Phone.localPosition.x +
                                  Phone.GetComponent<RectTransform>()
                                      .rect.width, 0);
        while (!Phone.localPosition.Equals(pos))
        {
            Phone.localPosition = Vector3.MoveTowards(Phone.localPosition, pos, Speed);
            yield return null;
        }
    }

    public void OpenPhonePanel()
    {
        ShowIn();
    }

    public void OpenMap()
    {
        gameObject.SetActive(true);
        CurrentApp = Instantiate(MapAppPreFabs, Content);
        PhoneApp phoneApp = CurrentApp.GetComponent<PhoneApp>();
        // Closing is routed back through InteractiveManager rather than this panel. These entry
        // points neither lock the icons nor set phoneApp.phonePanel, and they slide in without the
        // PullBackButton fade.
        phoneApp.WhenCloseApp(() => { InteractiveManager.Instance.ClosePhoePanel(); });
        StartCoroutine(DoShowIn());
    }

    public void OpenWeChat()
    {
        gameObject.SetActive(true);
        CurrentApp = Instantiate(WeChatPreFabs, Content);
        PhoneApp phoneApp = CurrentApp.GetComponent<PhoneApp>();
        phoneApp.WhenCloseApp(() => { InteractiveManager.Instance.ClosePhoePanel(); });
        StartCoroutine(DoShowIn());
    }

    public void LockAllIcon()
    {
        // BalaIcon and TencentVideoBtn are touched only in their own worlds, Taldaria and Feifei;
        // elsewhere they keep their current state. UnlockAllIcon follows the same rule.
        WechatIcon.interactable = false;
        Icon4399.interactable = false;
        KuaibaoIcon.interactable = false;
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            BalaIcon.interactable = false;
        }

        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            TencentVideoBtn.interactable = false;
        }
    }

    public void UnlockAllIcon()
    {
        WechatIcon.interactable = true;
        Icon4399.interactable = true;
        KuaibaoIcon.interactable = true;
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            BalaIcon.interactable = true;
        }

        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            TencentVideoBtn.interactable = true;
        }
    }

    public void OpenWeChatThoughIcon()
    {
        SoundManager.Instance.PlayGameClickSound();
        // Locking first keeps further icon clicks from stacking a second app on top of the one
        // being opened.
        LockAllIcon();
        PullBackButton.gameObject.SetActive(false);
        CurrentApp = Instantiate(WeChatPreFabs, Content);
        PhoneApp phoneApp = CurrentApp.GetComponent<PhoneApp>();
        phoneApp.phonePanel = this;
        phoneApp.OpenApp();
    }

    public void OpenTencentVideoThoughIcon()
    {
        SoundManager.Instance.PlayGameClickSound();
        LockAllIcon();
        PullBackButton.gameObject.SetActive(false);
        CurrentApp = Instantiate(TencentVideoPrefabs, Content);
        PhoneApp phoneApp = CurrentApp.GetComponent<PhoneApp>();
        phoneApp.phonePanel = this;
        phoneApp.OpenApp();
    }

    public void OpenKuaibaoThroughIcon()
    {
        SoundManager.Instance.PlayGameClickSound();
        LockAllIcon();
        PullBackButton.gameObject.SetActive(false);
        CurrentApp = Instantiate(KuaibaoPrefabs, Content);
        PhoneApp phoneApp = CurrentApp.GetComponent<PhoneApp>();
        phoneApp.phonePanel = this;
        phoneApp.OpenApp();
    }

    public void Open4399ThroughIcon()
    {
        SoundManager.Instance.PlayGameClickSound();
        LockAllIcon();
        PullBackButton.gameObject.SetActive(false);
        CurrentApp = Instantiate(GameBoxPrefabs, Content);
        PhoneApp phoneApp = CurrentApp.GetComponent<PhoneApp>();
        phoneApp.phonePanel = this;
        phoneApp.OpenApp();
    }

    public void ClosePhonePanel()
    {
        StartCoroutine(DoClosePanel());
    }

    IEnumerator DoClosePanel()
    {
        PullBackButton.gameObject.SetActive(false);
        // The app is destroyed and the panel deactivated only after the slide-out completes,
        // because deactivating the GameObject would stop this coroutine and the slide partway.
        yield return StartCoroutine(DoShowOut());
        Destroy(CurrentApp);
        this.gameObject.SetActive(false);
    }


    public void OpenBalaThroughIcon()
    {
        SoundManager.Instance.PlayGameClickSound();
        LockAllIcon();
        PullBackButton.gameObject.SetActive(false);
        CurrentApp = Instantiate(BalabalaPrefabs, Content);
        PhoneApp phoneApp = CurrentApp.GetComponent<PhoneApp>();
        phoneApp.phonePanel = this;
        phoneApp.OpenApp();
        
    }
}
