/*
 * A scene-wide MonoBehaviour that turns mouse clicks in the world into NPC, desk, bed and
 * student-union actions, opens and closes the game's panels, and holds per-save state for mail,
 * chat, shop items, ranked win points, library reading, videos, coding projects, basketball and
 * cosmetics. Two flags, IsUIOperating and IsMyTableOpen, are set by the open and close methods and
 * read by Update to decide whether a world click is handled. Day changes go through EndDay's
 * coroutine, which pauses on WaitForClick and then advances Timer, while handlers subscribed in
 * Start clear and rebuild daily content. A new game calls 初始化 to load XML settings from Resources,
 * and a saved game calls LoadGame, which restores what SaveDate wrote and then recomputes derived
 * values.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using MyTool;
using UnityEngine.EventSystems;

public class InteractiveManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to reach Awake and used by other classes to reach this manager.
    /// </summary>
    public static InteractiveManager Instance;

    public PhonePanel phonePanel;
    public StudentCard StudentCardPanel;
    /// <summary>
    /// Inbox entries wrapped from OriginEmail by SendEmail and pruned on each day pass by
    /// ClearMyEmailBox.
    /// </summary>
    public List<EmailInBox> MyEmailList = new List<EmailInBox>();
    /// <summary>
    /// Chat messages of the current day; any unread entry blocks leaving the desk and opening the
    /// bed panel, and the list is emptied on day pass and at a new school year.
    /// </summary>
    public List<WeChatMessage> MessagesToday = new List<WeChatMessage>();
    /// <summary>
    /// Only carried between SaveDate and LoadGame by this class.
    /// </summary>
    public List<string> ReceivedMessagesFirstSentence = new List<string>();
    /// <summary>
    /// Chat contacts, kept ordered by character initials through MailListSort.
    /// </summary>
    public List<Character> MailList = new List<Character>();
    /// <summary>
    /// One reply command per contact, built from the WeChatDialogueSetting XML and advanced once
    /// per day by WeChatMessageDayPass.
    /// </summary>
    public List<CharacterWeChatMessageCommand> CharacterWeChatMessageCommandList = new List<CharacterWeChatMessageCommand>();
    public List<Commodity> CommodityList = new List<Commodity>();
    [HideInInspector]
    public List<int> LolRank_WinPointList = new List<int>();

    public GameObject MyTablePanel;
    public GameObject StudentUnionPanel;
    public GameObject MyBookPanel;
    public GameObject ExamPanel;
    /// <summary>
    /// Starts true, so world clicks are ignored until the desk is closed; the exam and student
    /// union panels also set it.
    /// </summary>
    private bool IsMyTableOpen = true;
    public GameObject ThesisPanel;
    public GameObject WorkPanel;
    public UIAnimation ExchangeKeyPanel;
    public GameObject ThesisDefensePanel;

    public GameObject settingPanel;
    public MyBedPanel Mbp;
    public CosmeticPanel cosmeticPanel;
    public GameObject AdsPanel;
    float screenWidth;
    /// <summary>
    /// True while a phone, setting, ad, bed or student card panel is up, or once EndDay starts;
    /// Update ignores world clicks while it is set.
    /// </summary>
    bool IsUIOperating = false;
    public GameObject EndDayCoverPrefabs;
    public Transform UICanvas;

    /// <summary>
    /// Handshake with WaitForClick: Update records a press into waitForClick only while
    /// ClickerContinueIsReady is true.
    /// </summary>
    bool ClickerContinueIsReady = false;
    bool waitForClick = false;

    /// <summary>
    /// Seconds left on the NPC click cooldown; clicks on colliders are handled only while it is
    /// below 0.5.
    /// </summary>
    float timeLimit;

    MamaWeChatMessageCommand mama;

    [HideInInspector]
    public int WinRate;
    [HideInInspector]
    public const int EveryRankDeltaWinpoint = 100;
    [HideInInspector]
    public LOLRank lolRank;
    [HideInInspector]
    public int WinPoint;

    public List<Video> VideoList = new List<Video>();
    public List<DisplayVideo> displayVideoList = new List<DisplayVideo>();
    public List<ZCodeProject> ProjectList = new List<ZCodeProject>();


    /// <summary>
    /// Percent chance from 0 to 100 used by FindBooks.
    /// </summary>
    [HideInInspector]
    public int FindGoodBookRate;
    [HideInInspector]
    public ReadingTitle readingTitle;
    /// <summary>
    /// Share of the 75-book goal, set by CaculatePercent and held at or below 0.999.
    /// </summary>
    [HideInInspector]
    public float Percent;
    [HideInInspector]
    public BorrowHistory borrowHistory;

    public List<CosmeticClass> CosmeticClassList = new List<CosmeticClass>();
    /// <summary>
    /// Owned cosmetics; BuyCosmetic keeps at most one per CosmeticType.
    /// </summary>
    public List<CosmeticClass> MyCosmetics = new List<CosmeticClass>();

    /// <summary>
    /// Totals from the last income pass, read by the feeling lines and the getters below.
    /// </summary>
    int todayTotalDownload = 0;
    int todayTotalIncome = 0;

    public List<string> CharacterThatHaveCompress = new List<string>();

    /// <summary>
    /// Set to 40 for a new game by SetBarsketball and raised by the 胜率提高 methods.
    /// </summary>
    int 篮球赛胜率;

    void Awake()
    {
        // Only the first instance becomes Instance; a later one is left alive but is not reachable
        // through it.
        if (Instance == null)
        {
            Instance = this;
        }


    }

    /// <summary>
    /// Hooks daily work onto Timer and GameManager events. Mail and message clearing and the video
    /// pick are on AfterDayPassEarlyEvent, while the WeChat command step and the daily income
    /// message are on AfterDayPassEvent. At the start of a school year the holiday income version
    /// runs instead, with the WeChat step and a fresh video pick. Timer and GameManager must
    /// already have their Instance set when this runs.
    /// </summary>
    void Start()
    {
        screenWidth = Screen.width;
        Timer.Instance.AfterDayPassEarlyEvent += ClearMyEmailBox;
        Timer.Instance.AfterDayPassEarlyEvent += ClearTodayMessages;
        Timer.Instance.AfterDayPassEarlyEvent += SelectTodayVideo;
        Timer.Instance.AfterDayPassEvent += WeChatMessageDayPass;
        Timer.Instance.AfterDayPassEvent += SentProjectIncomeMessage;
        GameManager.Instance.SchoolYearBegginEvent += WeChatMessageDayPass;
        GameManager.Instance.SchoolYearBegginEvent += SentProjectIncomeMessageVocation;
        GameManager.Instance.SchoolYearBegginEvent += SelectTodayVideo;
    }

    /// <summary>
    /// World clicks are handled only when neither panel flag is set, the pointer is not over a UI
    /// element and MessageManager.CheckChild returns false.
    /// </summary>
    void Update()
    {
        if (!IsUIOperating && !IsMyTableOpen && !(EventSystem.current.IsPointerOverGameObject()) && !MessageManager.Instance.CheckChild())
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Only the world x of the click is used, so the player walks along one axis on
                // every press that passes the gate.
                Player.Instance.WalkTo(Camera.main.ScreenToWorldPoint(Input.mousePosition).x);


                // After an NPC click timeLimit is 1 and falls with elapsed time, so further
                // collider clicks are ignored for about half a second.
                if (RayCaster.CheckKickCollider() != null && timeLimit < 0.5f)
                {

                    if (RayCaster.CheckAllCollider().Count != 0)
                    {
                        // Each transform returned by RayCaster.CheckAllCollider is offered to the
                        // NPC, desk, bed and student union handlers; each handler stops the player
                        // before acting.
                        foreach (Transform hit in RayCaster.CheckAllCollider())
                        {
                            if (hit.GetComponent<NpcLabel>() != null)
                            {
                                if (hit.GetComponent<NpcLabel>().GetIsActive)
                                {
                                    Player.Instance.Stop();
                                    hit.GetComponent<NpcLabel>().IsClick();
                                    // Only the NPC branch starts the cooldown; desk, bed and union
                                    // clicks do not.
                                    timeLimit = 1f;
                                }
                            }
                            if (hit.GetComponent<MyTable>() != null)
                            {
                                if (hit.GetComponent<MyTable>().GetIsActive == true)
                                {
                                    Player.Instance.Stop();
                                    hit.GetComponent<MyTable>().OpenMyTable();
                                }
                            }
                            if (hit.GetComponent<MyBed>() != null)
                            {
                                if (hit.GetComponent<MyBed>().GetIsActive == true)
                                {
                                    Player.Instance.Stop();
                                    hit.GetComponent<MyBed>().OpenMyTable();
                                }
                            }
                            if (hit.GetComponent<StudentUnion>() != null)
                            {
                                if (hit.GetComponent<StudentUnion>().GetIsActive == true)
                                {
                                    Player.Instance.Stop();
                                    OpenStudentUnionPanel();
                                }
                            }

                        }
                    }

                }

            }
        }



        // This check sits outside the panel gate, so a press anywhere, over UI too, releases a
        // pending WaitForClick.
        if (ClickerContinueIsReady)
        {
            if (Input.GetMouseButtonDown(0))
            {
                waitForClick = true;
            }
        }

        // Decrementing stops once the value drops below zero, so it settles just under 0.
        if (timeLimit >= 0)
        {
            timeLimit -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Coroutine that ends on the first mouse press Update sees after it starts, polling once per
    /// frame. Both flags are reset on exit so the next wait starts clean. Callers pause a sequence
    /// with yield return StartCoroutine(WaitForClick()).
    /// </summary>
    public IEnumerator WaitForClick()
    {
        ClickerContinueIsReady = true;
        while (!waitForClick)
        {
            yield return null;
        }
        waitForClick = false;
        ClickerContinueIsReady = false;
        yield break;
    }

    public void OpenThesisPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        // While MyComputerPanel reports the course selection system active, the panel stays closed
        // and the player is told to pick a thesis first.
        if (MyComputerPanel.IsSelectCourSystemActive == true)
        {
            DialogueManager.Instance.SayMyWord("论文还没选呢，先选论文吧。");
            return;
        }
        ThesisPanel.SetActive(true);

    }
    public void CloseThesisPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        ThesisPanel.SetActive(false);
    }

    public void OpenCosmeticPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        StartCoroutine(cosmeticPanel.GetComponent<UIAnimation>().ScaleIn(0.2f));
    }

    /// <summary>
    /// Reads the panel's per-day flag, which DoEndDay resets only in the Feifei world.
    /// </summary>
    public bool CheckIfCosmetic()
    {
        return cosmeticPanel.TodayIsCosmetic;
    }

    public void TodayIsCosmetic()
    {
        cosmeticPanel.TodayIsCosmetic = true;
    }

    public void CloseCosmeticPanel()
    {

        SoundManager.Instance.PlayGameClickSound();
        StartCoroutine(cosmeticPanel.GetComponent<UIAnimation>().ScaleOut(0.2f));
    }

    /// <summary>
    /// Phone-based panels set IsUIOperating so world clicks stop; ClosePhoePanel clears it for both
    /// the map and WeChat.
    /// </summary>
    public void OpenMap()
    {
        Player.Instance.Stop();
        SoundManager.Instance.PlayGameClickSound();
        phonePanel.OpenMap();
        IsUIOperating = true;
    }

    public void OpenWeChat()
    {
        SoundManager.Instance.PlayGameClickSound();
        phonePanel.OpenPhonePanel();
        IsUIOperating = true;

    }

    /// <summary>
    /// Opens without the click sound, unlike the other panels; CloseStudentCardPanel clears the
    /// flag again.
    /// </summary>
    public void OpenStudentCardPanel()
    {
        StudentCardPanel.ShowIn();
        IsUIOperating = true;

    }

    public void OpenSettingPanel()
    {
        Player.Instance.Stop();
        SoundManager.Instance.PlayGameClickSound();
        IsUIOperating = true;
        // The setting panel's contents are refreshed before its scale-in starts.
        settingPanel.GetComponent<SettingPanel>().SetSettingPanel();
        StartCoroutine(settingPanel.GetComponent<UIAnimation>().ScaleIn(0.2f));

    }

    public void CloseSettingPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        IsUIOperating = false;
        StartCoroutine(settingPanel.GetComponent<UIAnimation>().ScaleOut(0.2f));
    }

    public void CloseStudentCardPanel()
    {

        StudentCardPanel.ShowOut();
        IsUIOperating = false;
    }

    public void ClosePhoePanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        phonePanel.ClosePhonePanel();
        IsUIOperating = false;
    }

    /// <summary>
    /// Leaves IsUIOperating alone; IsMyTableOpen alone blocks world clicks while the desk is up.
    /// </summary>
    public void OpenMyTablePanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        MyTablePanel.gameObject.SetActive(true);
        IsMyTableOpen = true;

    }

    /// <summary>
    /// Clears both flags, so world clicks resume whatever set them; DoEndDay calls this in the
    /// Feifei world.
    /// </summary>
    public void ClosenStudentUnionPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        StudentUnionPanel.gameObject.SetActive(false);
        IsMyTableOpen = false;
        IsUIOperating = false;

    }

    /// <summary>
    /// Uses IsMyTableOpen as its blocking flag, undone by ClosenStudentUnionPanel.
    /// </summary>
    public void OpenStudentUnionPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        StudentUnionPanel.gameObject.SetActive(true);
        IsMyTableOpen = true;
    }

    /// <summary>
    /// Leaving the desk is gated in order: courses must be chosen first, then every chat message of
    /// the day read; only then does the player go back to the dormitory and both flags clear. The
    /// Feifei world uses its own lines for both refusals.
    /// </summary>
    public void CloseMyTablePanel()
    {
        SoundManager.Instance.PlayGameClickSound();

        if (MyComputerPanel.IsSelectCourSystemActive == true)
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
            {
                DialogueManager.Instance.SayMyWordAndShowGain("哎，还没选课呢。");
                return;
            }
            DialogueManager.Instance.SayMyWordAndShowGain("先用电脑选好课再做这个。");
            return;

        }


        // Unread chat, not unread mail, is what blocks here.
        if (CheckUnreadMessage())
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
            {
                DialogueManager.Instance.SayMyWordAndShowGain("对了，还有未读消息呢，先去回复吧。");
            }
            else
            DialogueManager.Instance.SayMyWord("还有未读的消息呢，先一一回复了再做这个。");
            return;
        }

        PlaceManager.Instance.LeaveTableBackToDormitory();
        MyTablePanel.gameObject.SetActive(false);
        IsMyTableOpen = false;
        IsUIOperating = false;
    }

    /// <summary>
    /// Guarded like the thesis panel; the object is activated before ScaleIn starts.
    /// </summary>
    public void OpenMyBookPanel()
    {

        SoundManager.Instance.PlayGameClickSound();
        if (MyComputerPanel.IsSelectCourSystemActive == true)
        {
            DialogueManager.Instance.SayMyWord("课还没选好呢，怎么学习啊。");
            return;
        }
        MyBookPanel.gameObject.SetActive(true);

        StartCoroutine(MyBookPanel.GetComponent<UIAnimation>().ScaleIn(0.3f));
    }

    public void CloseMyBookPanel()
    {

        SoundManager.Instance.PlayGameClickSound();
        StartCoroutine(MyBookPanel.GetComponent<UIAnimation>().ScaleOut(0.3f));
    }

    /// <summary>
    /// Same two guards as CloseMyTablePanel; on success the bed panel shows and world clicks stay
    /// blocked until CloseMyBedPanel.
    /// </summary>
    public void OpenMyBedPanel()
    {
        Player.Instance.Stop();

        SoundManager.Instance.PlayGameClickSound();

        if (MyComputerPanel.IsSelectCourSystemActive == true)
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
            {
                DialogueManager.Instance.SayMyWordAndShowGain("哎，还没选课呢。");
                return;
            }
            DialogueManager.Instance.SayMyWordAndShowGain("先用电脑选好课再做这个。");
            return;

        }


        if (CheckUnreadMessage())
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
            {
                DialogueManager.Instance.SayMyWordAndShowGain("对了，还有未读消息呢，先去回复吧。");
            }
            else
            DialogueManager.Instance.SayMyWord("还有未读的消息呢，先一一回复了再做这个。");
            return;
        }

        Mbp.gameObject.SetActive(true);
        IsUIOperating = true;
    }

    public void OpenAdsPanel(AdsBoxType adsBoxType)
    {
        SoundManager.Instance.PlayGameClickSound();
        IsUIOperating = true;
        AdsPanel.gameObject.SetActive(true);
        // The AdsBox child is set to the requested type before the panel scales in.
        AdsPanel.GetComponentInChildren<AdsBox>().SetAdsBox(adsBoxType);
        StartCoroutine(AdsPanel.GetComponent<UIAnimation>().ScaleIn(0.2f));


    }

    /// <summary>
    /// Variant fixed to the 行动力 ad type that also stops the player first.
    /// </summary>
    public void OpenActionAdsPanel()
    {
        Player.Instance.Stop();
        SoundManager.Instance.PlayGameClickSound();
        IsUIOperating = true;
        AdsPanel.gameObject.SetActive(true);
        AdsPanel.GetComponentInChildren<AdsBox>().SetAdsBox(AdsBoxType.行动力);
        StartCoroutine(AdsPanel.GetComponent<UIAnimation>().ScaleIn(0.2f));
    }

    public void CloseAdsPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        IsUIOperating = false;
        StartCoroutine(AdsPanel.GetComponent<UIAnimation>().ScaleOut(0.2f));

    }

    public void CloseMyBedPanel()
    {
        Mbp.Close();
        IsUIOperating = false;
    }


    /// <summary>
    /// IsUIOperating is set before the sequence so world clicks are ignored under the cover; it
    /// stays set until a close method such as CloseMyTablePanel clears it, or
    /// ClosenStudentUnionPanel in the Feifei world.
    /// </summary>
    public void EndDay()
    {

        IsUIOperating = true;
        StartCoroutine(DoEndDay());

    }

    /// <summary>
    /// Sets IsMyTableOpen, which CloseExamPanel does not reset; DoNewYearBeggin reopens the desk
    /// afterwards.
    /// </summary>
    public void OpenExamPanel()
    {
        ExamPanel.gameObject.SetActive(true);
        IsMyTableOpen = true;

    }

    public void OpenThesisDefensePanel()
    {
        // Spawned under MessageManager so DoEndDay can later find its ThesisDefense component with
        // GetComponentInChildren.
        Instantiate<GameObject>(ThesisDefensePanel, MessageManager.Instance.transform);
    }

    public void CloseExamPanel()
    {
        ExamPanel.gameObject.SetActive(false);

    }

    /// <summary>
    /// Shows a black cover titled with the coming day, fades it in, then branches. On an ordinary
    /// day it opens the desk, waits for a click, calls Timer.DayPass and fades out. When the next
    /// day reaches GameManager.SemesterDayLong the day is not passed: outside the fourth year it
    /// waits and opens the exam panel, and in the fourth year it spawns the defense panel, waits,
    /// fades out and starts the defense.
    /// </summary>
    IEnumerator DoEndDay()
    {


        GameObject go = Instantiate<GameObject>(EndDayCoverPrefabs, UICanvas);

        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            ClosenStudentUnionPanel();
            // The daily cosmetic flag is reset only in the Feifei world.
            cosmeticPanel.TodayIsCosmetic = false;
        }

        if (GameManager.Instance.CurrentSchoolYear != SchoolYear.第四学年)
        {
            // GetDay + 1 is the day being entered; for example with SemesterDayLong 30, GetDay 28
            // gives the title for day 29 and GetDay 29 gives the exam or defense title.
            if (Timer.Instance.GetDay + 1 >= GameManager.SemesterDayLong)
            {
                go.GetComponent<BlackCover>().Title.text = "考试日";
            }
            else
            {
                go.GetComponent<BlackCover>().Title.text = "本学年第" + (Timer.Instance.GetDay + 1) + "天";
            }
        }
        else
        {
            if (Timer.Instance.GetDay + 1 >= GameManager.SemesterDayLong)
            {
                go.GetComponent<BlackCover>().Title.text = "答辩日";
            }
            else
            {
                go.GetComponent<BlackCover>().Title.text = "本学年第" + (Timer.Instance.GetDay + 1) + "天";
            }
        }
        yield return StartCoroutine(go.GetComponent<UIAnimation>().FadeIn(0.5f));

        if (GameManager.Instance.CurrentSchoolYear != SchoolYear.第四学年)
        {
            if (Timer.Instance.GetDay + 1 >= GameManager.SemesterDayLong)
            {
                // Exam day: the click comes before the exam panel opens, and DayPass is not called
                // on this path.
                yield return StartCoroutine(WaitForClick());
                OpenExamPanel();

                yield return StartCoroutine(go.GetComponent<UIAnimation>().FadeOut(0.5f));
                Destroy(go);

            }
            else
            {
                // The desk is opened first, and DayPass runs only after the player clicks.
                OpenMyTablePanel();
                yield return StartCoroutine(WaitForClick());
                Timer.Instance.DayPass();

                yield return StartCoroutine(go.GetComponent<UIAnimation>().FadeOut(0.5f));
                Destroy(go);


            }
        }
        else
        {
            if (Timer.Instance.GetDay + 1 >= GameManager.SemesterDayLong)
            {
                OpenThesisDefensePanel();
                yield return StartCoroutine(WaitForClick());


                yield return StartCoroutine(go.GetComponent<UIAnimation>().FadeOut(0.5f));
                Destroy(go);
                // Runs after the cover is destroyed and relies on the panel spawned by
                // OpenThesisDefensePanel being the ThesisDefense found under MessageManager.
                MessageManager.Instance.GetComponentInChildren<ThesisDefense>().ThesisDenfenseBeggin();
            }
            else
            {
                OpenMyTablePanel();
                yield return StartCoroutine(WaitForClick());
                Timer.Instance.DayPass();

                yield return StartCoroutine(go.GetComponent<UIAnimation>().FadeOut(0.5f));
                Destroy(go);

            }
        }
    }

    public void NewYearBeggin()
    {
        // Today's messages are emptied before the cover sequence starts.
        ClearTodayMessages();
        StartCoroutine(DoNewYearBeggin());
    }

    /// <summary>
    /// Cover titled as day one of the new year; under it the exam panel closes, the desk opens and
    /// all action points recover. After a click the main character speaks a line chosen by world
    /// and by whether this is the fourth year, and the cover fades out.
    /// </summary>
    IEnumerator DoNewYearBeggin()
    {

        GameObject go = Instantiate<GameObject>(EndDayCoverPrefabs, UICanvas);
        go.GetComponent<BlackCover>().Title.text = "新学年第1天";
        yield return StartCoroutine(go.GetComponent<UIAnimation>().FadeIn(0.5f));
        CloseExamPanel();
        OpenMyTablePanel();
        Timer.Instance.ActionPointRecoverAll();
        yield return StartCoroutine(WaitForClick());

        if (GameManager.Instance.CurrentSchoolYear != SchoolYear.第四学年)
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
            {
                DialogueManager.Instance.SayMyWord("新的一年开始了，好快啊。今年要不要选几门学分高的课程呢？" +
                    "；现在就打开选课系统看看吧。");
            }

            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
            {
                DialogueManager.Instance.SayMyWord("新的学年，新的课程，还得继续努力啊。");
            }
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
            {
                DialogueManager.Instance.SayMyWord("又是新的一年呢。");
            }
        }
        else
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
            {
                DialogueManager.Instance.SayMyWord("今年是在大学的最后一年了。虽然很舍不得，但是这是没办法的吧。" +
                    "；虽然今年不用上课了，但是还有毕业论文要完成，现在就去选论文题目吧。");
            }

            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
            {
                DialogueManager.Instance.SayMyWord("好快，一下子就到大学的最后一年了。好好地准备毕业论文，争取不留遗憾吧。");
            }

            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
            {
                DialogueManager.Instance.SayMyWord("最后一年，大学也要结束了么。。。");
            }
        }

        yield return StartCoroutine(go.GetComponent<UIAnimation>().FadeOut(0.5f));
        Destroy(go);
    }

    public void SendEmail(OriginEmail email)
    {
        // Each call adds a new inbox entry, so sending the same OriginEmail twice gives two
        // entries.
        EmailInBox emailInBox = new EmailInBox(email);
        MyEmailList.Add(emailInBox);
    }

    //检查是否有未阅读的邮件
    public bool CheckUnreadMail()
    {
        // Returns true at the first unchecked entry; an empty inbox gives false.
        foreach (EmailInBox emailInBox in MyEmailList)
        {
            if (!emailInBox.EmailIsCheck)
            {
                return true;
            }
        }
        return false;
    }

    //清除邮箱里的邮件
    void ClearMyEmailBox()
    {
        // Walks backwards so removing entry i does not shift entries still to be visited.
        // DeleteByDay mail is removed whether read or not; other mail is removed only once
        // checked, so unread mail carries into the next day.
        for (int i = MyEmailList.Count - 1; i >= 0; i--)
        {
            if (MyEmailList[i].email.emailType.Equals(EmailType.DeleteByDay))
            {
                MyEmailList.Remove(MyEmailList[i]);

                continue;
            }

            if (MyEmailList[i].EmailIsCheck) { MyEmailList.Remove(MyEmailList[i]); }
        }
    }

    //发一条微信消息
    public void SendWeChatMessage(XmlNode WeChatMessageNode)
    {
        // A null node is ignored, so a failed lookup in LoadSendDataMessage adds nothing.
        if (WeChatMessageNode != null)
        {
            WeChatMessage chatMessage = new WeChatMessage(WeChatMessageNode);

            MessagesToday.Add(chatMessage);
        }
    }

    void ClearTodayMessages()
    {

        MessagesToday.Clear();
    }

    //判断是否有未查看消息
    public bool CheckUnreadMessage()
    {

        // Returns true at the first unchecked message; an empty day gives false.
        foreach (WeChatMessage chatMessage in MessagesToday)
        {
            if (!chatMessage.ChatMessageIsCheck)
            {
                return true;
            }
        }
        return false;
    }

    //手机聊天列表添加
    public void MailListAdd(Character character)
    {
        // Adds the contact, builds its reply command from XML, then re-sorts the whole list, so
        // callers need not insert in order. Calling it twice for one character gives two entries
        // and two commands.
        MailList.Add(character);
        GenerateCharacterWeChatMessageCommand(character.GetCharacterName);
        MailListSort();
    }

    //定义每天的CharacterWeChatMessageCommand行为
    public void WeChatMessageDayPass()
    {
        // Advances every contact's command one day; called from the day-pass and school-year
        // events, from 初始化 and after LoadGame.
        foreach (CharacterWeChatMessageCommand characterWeChatMessageCommand in CharacterWeChatMessageCommandList)
        {
            characterWeChatMessageCommand.DayPass();

        }
    }

    /// <summary>
    /// Finds the command whose character is cha by == and wraps its confession node; with no match
    /// it logs and returns null.
    /// </summary>
    public WeChatMessage GetComfessionMessage(Character cha)
    {
        foreach (CharacterWeChatMessageCommand characterWeChatMessageCommand in CharacterWeChatMessageCommandList)
        {
            if (characterWeChatMessageCommand.character == cha)
            {
                return new WeChatMessage(characterWeChatMessageCommand.GetComfessionMessage());
            }
        }
        Debug.LogError("SomethingWrong");
        return null;
    }

    //生成每个角色的返回机制
    void GenerateCharacterWeChatMessageCommand(string characterName)
    {
        // Pairs the XML node with the Character looked up by name; a null node from the lookup is
        // still passed on.
        CharacterWeChatMessageCommand characterWeChatMessageCommand = new CharacterWeChatMessageCommand();
        XmlNode xmlNode = LoadCharacterWeChatMessageCommandNode(characterName);
        characterWeChatMessageCommand.SetCharacter(CharacterManager.Instance.GetCharacter(characterName));
        characterWeChatMessageCommand.GenerateCharaacterWeChatMessageCommand(xmlNode);
        CharacterWeChatMessageCommandList.Add(characterWeChatMessageCommand);
    }

    //加载查找消息的XML文件节点
    XmlNode LoadCharacterWeChatMessageCommandNode(string characterName)
    {
        // Reloads and parses WeChatDialogueSetting on every call, narrows to the current main
        // character's section, and returns the first Dialogues element whose CharacterName equals
        // characterName, or null after logging.
        XmlDocument xmlDoc = LoadXml("WeChatDialogueSetting");
        XmlNode xmlNode = LoadMainCharacterNode(xmlDoc);
        XmlNodeList dialogueList = xmlNode.SelectNodes("descendant::Dialogues");
        foreach (XmlNode node in dialogueList)
        {
            XmlElement dialogueele = (XmlElement)node;
            if (dialogueele.GetAttribute("CharacterName") == characterName)
            {
                return node;
            }
        }
        Debug.LogError("SomethingWrong");
        return null;
    }

    //手机聊天界面顺序
    void MailListSort()
    {
        // Selection sort into a new list: each pass takes the character with the smallest
        // GetCharacterInitials, and the strict < keeps the earliest of equal keys first. Example:
        // initials C, A, B, A come out as the first A, the second A, B, C.
        List<Character> result = new List<Character>();
        while (MailList.Count != 0)
        {
            Character minCharacter = MailList[0];
            foreach (Character cha in MailList)
            {
                if (cha.GetCharacterInitials < minCharacter.GetCharacterInitials)
                {
                    minCharacter = cha;
                }
            }
            MailList.Remove(minCharacter);
            result.Add(minCharacter);
        }

        // MailList now refers to a new list object, so an outside reference to the old list no
        // longer sees later changes.
        MailList = result;
    }

    void LoadMamaWeChatMessageCommand()
    {
        // Same steps as GenerateCharacterWeChatMessageCommand but builds a
        // MamaWeChatMessageCommand for 妈妈, kept in the same list so WeChatMessageDayPass advances
        // it too.
        MamaWeChatMessageCommand characterWeChatMessageCommand = new MamaWeChatMessageCommand();
        XmlNode xmlNode = LoadCharacterWeChatMessageCommandNode("妈妈");
        characterWeChatMessageCommand.SetCharacter(CharacterManager.Instance.GetCharacter("妈妈"));
        characterWeChatMessageCommand.GenerateCharaacterWeChatMessageCommand(xmlNode);
        CharacterWeChatMessageCommandList.Add(characterWeChatMessageCommand);
    }

    public void ShowExchangePanel()
    {
        StartCoroutine(ExchangeKeyPanel.ScaleIn(0.2f));
    }
    //-------------------------------------------------------------------------------------初次游戏加载
    public void LoadOriginMailList()
    {

        // Every world starts with 妈妈, added directly so it gets the MamaWeChatMessageCommand
        // rather than a generic one; Taldaria and Feifei add one more contact through MailListAdd,
        // which also sorts the list.
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            MailList.Add(CharacterManager.Instance.GetCharacter("妈妈"));
            LoadMamaWeChatMessageCommand();
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            MailList.Add(CharacterManager.Instance.GetCharacter("妈妈"));

            MailListAdd(CharacterManager.Instance.GetCharacter("小芸"));
            LoadMamaWeChatMessageCommand();
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            MailList.Add(CharacterManager.Instance.GetCharacter("妈妈"));

            MailListAdd(CharacterManager.Instance.GetCharacter("闺蜜"));
            LoadMamaWeChatMessageCommand();


        }
    }
    //----------------------------------------------------------------------------------继续游戏加载________________________________
    public void LoadMailList(List<string> MaillistNames)
    {
        // 妈妈 is added first as in a new game, and a saved 妈妈 name is skipped so it is not added
        // twice; the rest go through MailListAdd, so each contact's command is rebuilt from XML
        // rather than restored.
        MailList.Add(CharacterManager.Instance.GetCharacter("妈妈"));
        LoadMamaWeChatMessageCommand();
        foreach (string name in MaillistNames)
        {
            if (name != "妈妈")
            {
                MailListAdd(CharacterManager.Instance.GetCharacter(name));
            }
        }
    }


    public XmlNode LoadMainCharacterNode(XmlDocument doc)
    {
        // Returns the first MainCharacter element whose Name matches the current world, with the
        // Taldaria world reading the entry named 小胡; an unlisted world or no match logs and
        // returns null.
        switch (GameManager.Instance.WhosWorld)
        {
            case MainCharacterName.Pipi:
                XmlNodeList pipiNodeList = doc.SelectNodes("descendant::MainCharacter");
                foreach (XmlNode node in pipiNodeList)
                {
                    XmlElement ele = (XmlElement)node;
                    if (ele.GetAttribute("Name") == "皮皮")
                    {
                        return node;
                    }
                }
                break;
            case MainCharacterName.Taldaria:
                XmlNodeList taldariaNodeList = doc.SelectNodes("descendant::MainCharacter");
                foreach (XmlNode node in taldariaNodeList)
                {
                    XmlElement ele = (XmlElement)node;
                    if (ele.GetAttribute("Name") == "小胡")
                    {
                        return node;
                    }
                }
                break;
            case MainCharacterName.Feifei:
                XmlNodeList feifeiNodeList = doc.SelectNodes("descendant::MainCharacter");
                foreach (XmlNode node in feifeiNodeList)
                {
                    XmlElement ele = (XmlElement)node;
                    if (ele.GetAttribute("Name") == "菲菲")
                    {
                        return node;
                    }
                }
                break;
        }
        Debug.LogError("SomethingWrong");
        return null;
    }

    public XmlDocument LoadXml(string XmlName)
    {
        XmlDocument xmlDocument = new XmlDocument();

        try
        {
            // Loads Resources/XmlSetting/<XmlName> as a TextAsset; if the asset is missing, the
            // cast gives null and reading .text throws, which the catch turns into a logged
            // message and a null result, as it does for any parse error.
            TextAsset xmlTextAsset = Resources.Load("XmlSetting/" + XmlName) as TextAsset;
            XmlReader xmlReader = XmlReader.Create(new System.IO.StringReader(xmlTextAsset.text));
            xmlDocument.Load(xmlReader);
            return xmlDocument;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
            return null;
        }
    }

    //---------------------------------------------------------------锦鲤兑换

    //在商城查询是否可购买
    public bool IsCommodityOwn(string CommodityName)
    {
        // Ownership of the first commodity with that name; an unknown name gives false.
        foreach (Commodity commodity in CommodityList)
        {
            if (commodity.CommodityName == CommodityName)
            {
                return commodity.GetIsOwned;
            }
        }
        return false;
    }

    //赋予商品
    void LoadCommodity()
    {
        //加载xml文件
        XmlDocument xmlDoc = LoadXml("CommoditySettting");
        // Each Commoditise group of the current character gives its Catogery attribute as an enum,
        // and each nested Commodity gives Name, Price, Detail and Effect. Enum.Parse and int.Parse
        // throw on non-matching text, and a missing child makes SelectSingleNode return null.
        XmlNode xmlNode = LoadMainCharacterNode(xmlDoc);

        XmlNodeList commoditiseList = xmlNode.SelectNodes("descendant::Commoditise");
        foreach (XmlNode node in commoditiseList)
        {
            XmlElement commoditiseEle = (XmlElement)node;
            string CommoditiseName = commoditiseEle.GetAttribute("Catogery");
            Catogery catogery = (Catogery)System.Enum.Parse(typeof(Catogery), CommoditiseName);


            XmlNodeList commodityList = node.SelectNodes("descendant::Commodity");
            foreach (XmlNode commoditynode in commodityList)
            {
                XmlElement CommodityEle = (XmlElement)commoditynode;
                string CommodityName = CommodityEle.GetAttribute("Name");

                int price = int.Parse(commoditynode.SelectSingleNode("./Price").InnerText);
                string Detail = commoditynode.SelectSingleNode("./Detail").InnerText;
                string effectstr = commoditynode.SelectSingleNode("./Effect").InnerText;

                Commodity commodity = new Commodity(catogery, CommodityName, price, Detail, effectstr);
                CommodityList.Add(commodity);
            }
        }

        // Gifts recorded in PlayerPrefs are applied once the list is filled.
        CheckGift();
    }

    //检查是否拥有兑换品
    public void CheckGift()
    {
        // The first item needs both its redeemed flag and the feature flag at 1; each of the other
        // four items needs its own ad-reward flag at 1. GetThis is called only on unowned items,
        // so repeated calls grant nothing twice.
        if (PlayerPrefs.HasKey("已兑换物品") && PlayerPrefs.HasKey("开启兑换功能") && PlayerPrefs.GetInt("已兑换物品") == 1 && PlayerPrefs.GetInt("开启兑换功能") == 1)
        {
            foreach (Commodity commodity in CommodityList)
            {
                if (commodity.CommodityName == "爱尼玛电动车")
                {
                    if (commodity.GetIsOwned == false)
                    {
                        commodity.GetThis();
                    }
                }
            }
        }


        if (PlayerPrefs.HasKey("看广告兑换成功轮滑鞋") && PlayerPrefs.GetInt("看广告兑换成功轮滑鞋") == 1)
        {
            foreach (Commodity commodity in CommodityList)
            {
                if (commodity.CommodityName == "轮滑鞋")
                {
                    if (commodity.GetIsOwned == false)
                    {
                        commodity.GetThis();
                    }
                }
            }
        }

        if (PlayerPrefs.HasKey("看广告兑换成功体重秤") && PlayerPrefs.GetInt("看广告兑换成功体重秤") == 1)
        {
            foreach (Commodity commodity in CommodityList)
            {
                if (commodity.CommodityName == "体重秤")
                {
                    if (commodity.GetIsOwned == false)
                    {
                        commodity.GetThis();
                    }
                }
            }
        }
        if (PlayerPrefs.HasKey("看广告兑换成功健身哑铃") && PlayerPrefs.GetInt("看广告兑换成功健身哑铃") == 1)
        {
            foreach (Commodity commodity in CommodityList)
            {
                if (commodity.CommodityName == "健身哑铃")
                {
                    if (commodity.GetIsOwned == false)
                    {
                        commodity.GetThis();
                    }
                }
            }
        }
        if (PlayerPrefs.HasKey("看广告兑换成功多肉植物") && PlayerPrefs.GetInt("看广告兑换成功多肉植物") == 1)
        {
            foreach (Commodity commodity in CommodityList)
            {
                if (commodity.CommodityName == "多肉植物")
                {
                    if (commodity.GetIsOwned == false)
                    {
                        commodity.GetThis();
                    }
                }
            }
        }
    }

    //-------------------------------------------------------------------------------------------胜率
    public void WinRateIncrease(int value)
    {
        // Capped at 100, but the message shows the raw amount, so at 95 an increase of 10 stores
        // 100 and shows +10.
        WinRate += value;
        if (WinRate > 100)
        {
            WinRate = 100;
        }
        MessageManager.Instance.PushMessageInStack("排位胜率+" + value + "%");
    }

    public void WinRateIncreaseAndNoDisplay(int value)
    {

        // No cap and no message here.
        WinRate += value;

    }
    //------------------------------------------------------------------------------------分数晋升

    //计算每个档位分数需求
    void SetLOLRank_WinPointList()
    {
        // Threshold for step i is 100 * (i² + 1) / 2 in integer arithmetic: i = 1 gives 100, i = 2
        // gives 250, i = 3 gives 500, up to 2500 at i = 7. Values are appended, giving seven
        // entries after one call.
        for (int i = 1; i <= 7; i++)
        {
            LolRank_WinPointList.Add(EveryRankDeltaWinpoint * ((int)(Mathf.Pow(i, 2)) + 1) / 2);
        }
    }

    /// <summary>
    /// The rank number is 1 plus the count of thresholds reached, since they rise; 300 points pass
    /// 100 and 250 and give 3. From 1850 up the count reaches 7 or 8 and is held at 7. The number
    /// is cast straight to LOLRank.
    /// </summary>
    void DeterminLolRank()
    {
        int rankCount = 1;
        for (int i = 0; i < LolRank_WinPointList.Count; i++)
        {
            if (WinPoint >= LolRank_WinPointList[i]) { rankCount = i + 2; }
        }

        if (rankCount > 7)
        {
            rankCount = 7;
        }
        lolRank = (LOLRank)rankCount;
    }

    public void SetAllLolData(int CurrentWinPoint, int WinRate)
    {
        WinPoint = CurrentWinPoint;
        this.WinRate = WinRate;
        // Thresholds must exist before DeterminLolRank and WinPiontGain use them.
        SetLOLRank_WinPointList();
        DeterminLolRank();
    }

    //胜点增加
    public void WinPiontGain(int winPoint, ref bool IsPromoted)
    {
        // A gain above 100 is logged but still applied. Thresholds are at least 100 apart, so a
        // gain of up to 100 moves the rank at most one step, matching RankPromote's adjacent-rank
        // difference. IsPromoted is only ever set to true here, so the caller starts it false.
        if (winPoint > EveryRankDeltaWinpoint) { Debug.LogError("WinPointIsOutOfLimit"); }
        WinPoint += winPoint;

        LOLRank beforeGain = lolRank;
        DeterminLolRank();
        MessageManager.Instance.PushMessageInStack("胜点+" + winPoint);
        if (!beforeGain.Equals(lolRank))
        {
            RankPromote();
            IsPromoted = true;
        }
    }

    //分数晋级
    void RankPromote()
    {
        // Adds the daily wisdom difference between the new rank and the one below, with f(r) =
        // (int)((r - 1)^1.8 * 10): entering rank 2 adds 10 - 0 = 10, and rank 3 adds 34 - 10 = 24,
        // since 2^1.8 is about 3.48.
        Player.Instance.playerPropertise.WisdomGainEveryday += (int)(Mathf.Pow(((int)lolRank - 1), 1.8f) * 10) - (int)(Mathf.Pow(((int)lolRank - 2), 1.8f) * 10);

        // Reaching 王者 or above records the achievement, on each promotion that qualifies.
        if (lolRank >= LOLRank.王者)
        {
            AchivementSystem.Instance.MakeAchivement("最强王者");
        }
    }


    //获得当前智力加成
    public string GetRankEffectStr()
    {

        // Shows f(rank) from RankPromote's formula, which equals the sum of its increments from
        // rank 1; rank 1 shows +0 and rank 3 shows +34.
        return "智力+" + (int)(Mathf.Pow(((int)lolRank - 1), 1.8f) * 10) + "/天";

    }
    //--------------------------------------------------------------找到好书概率

    public void SetFindGoodBookRate(int value)
    {
        FindGoodBookRate = value;
    }

    //加载
    public void SetAllLibraryData(int FindGoodBookRate, BorrowHistory borrowHistory)
    {
        this.FindGoodBookRate = FindGoodBookRate;
        this.borrowHistory = borrowHistory;

        // Recomputes title and percent at once, so borrowHistory must not be null here.
        CaculateAchivement();
    }




    //找到好书概率提高
    public void FindGoodBookRateIncreaseAndTalk(int value)
    {

        // Capped at 100; the message shows the raw amount added.
        FindGoodBookRate += value;
        if (FindGoodBookRate > 100)
        {
            FindGoodBookRate = 100;
        }
        MessageManager.Instance.PushMessageInStack("找到好书概率+" + value + "%");

    }

    public void FindGoodBookRateIncrease(int value)
    {

        FindGoodBookRate += value;
        if (FindGoodBookRate > 100)
        {
            FindGoodBookRate = 100;
        }

    }

    public BookLevel FindBooks()
    {
        // One roll in [0, 1]: below rate / 3 gives 很好, below rate gives 好, otherwise 一般. With a
        // rate of 60, a roll of 0.1 gives 很好, 0.5 gives 好 and 0.7 gives 一般, so 很好 has a third of
        // the good-book chance.
        float goodBookChance = FindGoodBookRate / 100f;
        float roll = UnityEngine.Random.value;
        if (goodBookChance > roll)
        {
            if (goodBookChance / 3f > roll)
            {
                return BookLevel.很好;
            }
            return BookLevel.好;
        }
        return BookLevel.一般;
    }

    public void ReadABook(BookType bookType)
    {
        // One borrow is counted in the matching category; an unlisted type logs and counts
        // nothing, though the recalculation still runs.
        switch (bookType)
        {
            case BookType.古籍经典:
                borrowHistory.ClassicsBorrowNum++;
                break;
            case BookType.文学艺术:
                borrowHistory.ArtsBorrowNum++;
                break;
            case BookType.科普读物:
                borrowHistory.PopularScienceBorrowNum++;
                break;
            default:
                Debug.LogError("SomethingWrong");
                break;
        }

        CaculateAchivement();
    }

    public void CaculateAchivement()
    {
        // Title steps at 5, 15, 30, 50 and 75 total borrows; checks run low to high so the last
        // one met wins, e.g. 32 books give 博闻强识.
        int totalnum = borrowHistory.GetTotalBorrowNum;
        CaculatePercent(totalnum);
        readingTitle = ReadingTitle.无;
        if (totalnum >= 5)
        {
            readingTitle = ReadingTitle.小有所学;
        }
        if (totalnum >= 15)
        {
            readingTitle = ReadingTitle.识字知书;
        }
        if (totalnum >= 30)
        {
            readingTitle = ReadingTitle.博闻强识;
        }
        if (totalnum >= 50)
        {
            readingTitle = ReadingTitle.学富五车;
        }
        if (totalnum >= 75)
        {
            readingTitle = ReadingTitle.博古通今;
        }
    }

    public void CaculatePercent(int totalNum)
    {
        // Progress toward 75 books, rounded to three places and held below 1: 30 books give 0.4, 1
        // book gives 0.013, and 75 or more give 0.999.
        Percent = totalNum / 75f;
        Percent = (float)(System.Math.Round(Percent, 3));
        if (Percent >= 0.999f) { Percent = 0.999f; }
    }

    public void LoadVideoInfo()
    {
        XmlDocument xmlDoc = LoadXml("BiliBliVideos");

        // One Video per Video element, with name, type and level attributes passed as strings;
        // entries are appended to VideoList.
        XmlNodeList videoList = xmlDoc.SelectNodes("descendant::Video");
        foreach (XmlNode node in videoList)
        {
            XmlElement videoele = (XmlElement)node;
            string videoName = videoele.GetAttribute("VideoName");
            string VideoType = videoele.GetAttribute("VideoType");
            string VideoLevel = videoele.GetAttribute("VideoLevel");


            Video video = new Video(VideoType, videoName, VideoLevel);
            VideoList.Add(video);
        }
    }

    public void SelectTodayVideo()
    {
        displayVideoList.Clear();

        // Indices of eligible videos: 游戏 only for the 4399 package, 好游 only for the Kuaibao
        // package, every other type always.
        List<int> choose = new List<int>();
        int count = 0;
        foreach (Video video in VideoList)
        {
            if (video.videoType.Equals(VideoType.游戏))
            {
                if (GameManager.Instance.packageFor.Equals(PackageFor.For4399))
                {
                    choose.Add(count);
                }
            }
            else if (video.videoType.Equals(VideoType.好游))
            {
                if (GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
                {
                    choose.Add(count);
                }
            }
            else
            {
                choose.Add(count);
            }
            count++;
        }

        // Four distinct draws: Random.Range(int, int) excludes its upper bound, and removing the
        // drawn value stops repeats, so at least four eligible videos are needed.
        for (int i = 0; i < 4; i++)
        {
            int videoIndex = choose[UnityEngine.Random.Range(0, choose.Count)];
            choose.Remove(videoIndex);
            DisplayVideo displayVideo = new DisplayVideo(VideoList[videoIndex]);

            displayVideoList.Add(displayVideo);
        }


    }

    public int GetTodayTotalDownload
    {
        get { return todayTotalDownload; }
    }


    public int GetTodayTotalIncome
    {
        get { return todayTotalIncome; }
    }

    public XmlNode LoadSendDataMessage(string Type)
    {
        // Returns the first Dialogue anywhere in TaldariaDataHandle whose Situation equals Type,
        // which is 每日 or 假期 here; anything else, or no match, logs and returns null, which
        // SendWeChatMessage ignores.
        XmlDocument xmlDoc = LoadXml("TaldariaDataHandle");
        XmlNodeList DialogueList = xmlDoc.SelectNodes("//Dialogue");
        if (Type == "每日")
        {
            foreach (XmlNode node in DialogueList)
            {
                XmlElement DialogueEle = (XmlElement)node;
                if (DialogueEle.GetAttribute("Situation") == "每日")
                {
                    return node;
                }

            }
        }
        else if (Type == "假期")
        {
            foreach (XmlNode node in DialogueList)
            {
                XmlElement DialogueEle = (XmlElement)node;
                if (DialogueEle.GetAttribute("Situation") == "假期")
                {
                    return node;
                }
            }
        }

        Debug.LogError("SomethingWrong");
        return null;
    }


    public void NewProject(ZCodeProjectType zCodeProjectType)
    {
        // The number is the count before adding, so the first project is named 项目0: followed by
        // its type.
        ZCodeProject zCodeProject = new ZCodeProject("项目" + ProjectList.Count + ":" + zCodeProjectType.ToString(), zCodeProjectType);
        ProjectList.Add(zCodeProject);
    }

    public bool CheckCodingProgram()
    {
        // True when any project is still unpublished.
        foreach (ZCodeProject zCodeProject in ProjectList)
        {
            if (zCodeProject.GetZCodeProjectStat.Equals(ZCodeProjectStat.Unpulishment))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Applies each action in order and sums the efficiency read right after each increase, then
    /// posts at most one message per kind. Example: two 设计 at efficiency 3 and one 编程 at efficiency
    /// 5 report 6 design points and 5 code points.
    /// </summary>
    public void DoProgramAction(ZCodeProject zCodeProject, List<ProgramAction> ActionList)
    {
        int DesignMessageNum = 0;
        int CodeMessageNum = 0;
        foreach (ProgramAction programAction in ActionList)
        {
            switch (programAction)
            {
                case ProgramAction.设计:
                    {
                        zCodeProject.DesignPointIncrease();
                        DesignMessageNum += zCodeProject.GetDesignPointIncreaseEfficiency;
                    }
                    break;
                case ProgramAction.编程:
                    {
                        zCodeProject.CodePointIncrease();
                        CodeMessageNum += zCodeProject.GetCodePointIncreaseEfficiency;
                    }
                    break;
                default:
                    Debug.LogError("SomethingWrong");
                    break;
            }
        }
        if (DesignMessageNum > 0)
        {
            MessageManager.Instance.PushMessageInStack("项目增加了" + DesignMessageNum + "Pt的设计分");
        }
        if (CodeMessageNum > 0)
        {
            MessageManager.Instance.PushMessageInStack("项目增加了" + CodeMessageNum + "Pt的编程分");
        }
    }

    /// <summary>
    /// Daily pass: resets the totals, has each published project generate one day of data and sums
    /// its last-day downloads and income. The daily message is sent only if at least one project is
    /// published.
    /// </summary>
    public void SentProjectIncomeMessage()
    {
        todayTotalDownload = 0;
        todayTotalIncome = 0;
        bool HasReceive = false;
        foreach (ZCodeProject zCodeProject in ProjectList)
        {
            if (zCodeProject.GetZCodeProjectStat.Equals(ZCodeProjectStat.Pulishment))
            {
                zCodeProject.GetOneDayData();
                todayTotalDownload += zCodeProject.GetLastDayDownload;
                todayTotalIncome += zCodeProject.GetLastDayIncome;
                HasReceive = true;
            }
        }


        if (HasReceive)
        {
            SendWeChatMessage(LoadSendDataMessage("每日"));
        }
    }

    /// <summary>
    /// Runs at the start of a school year: three rounds over the published projects, so each
    /// generates three days and the totals cover all three, then the 假期 message is sent.
    /// </summary>
    public void SentProjectIncomeMessageVocation()
    {
        todayTotalDownload = 0;
        todayTotalIncome = 0;
        bool HasReceive = false;

        for (int i = 0; i < 3; i++)
        {
            foreach (ZCodeProject zCodeProject in ProjectList)
            {
                if (zCodeProject.GetZCodeProjectStat.Equals(ZCodeProjectStat.Pulishment))
                {
                    zCodeProject.GetOneDayData();
                    todayTotalDownload += zCodeProject.GetLastDayDownload;
                    todayTotalIncome += zCodeProject.GetLastDayIncome;
                    HasReceive = true;
                }
            }
        }

        if (HasReceive)
        {
            SendWeChatMessage(LoadSendDataMessage("假期"));
        }
    }

    /// <summary>
    /// Used after loading: sums the stored last-day figures without generating new data, so a
    /// reload does not advance projects. MessagesToday is not part of the save, and this puts the
    /// daily message back.
    /// </summary>
    public void SentProjectIncomeMessageByLoad()
    {

        todayTotalDownload = 0;
        todayTotalIncome = 0;
        bool HasReceive = false;

        foreach (ZCodeProject zCodeProject in ProjectList)
        {
            if (zCodeProject.GetZCodeProjectStat.Equals(ZCodeProjectStat.Pulishment))
            {
                todayTotalDownload += zCodeProject.GetLastDayDownload;
                todayTotalIncome += zCodeProject.GetLastDayIncome;
                HasReceive = true;
            }
        }


        if (HasReceive)
        {
            SendWeChatMessage(LoadSendDataMessage("每日"));
        }
    }


    /// <summary>
    /// Tiers on the daily download total; the first bound not reached picks the line and happiness
    /// gain, e.g. 150 downloads fall under 200 and give +1, and 12000 or more give +8.
    /// </summary>
    public void SayTodayDataFeelling()
    {
        if (todayTotalDownload < 50)
        {
            DialogueManager.Instance.SayMyWordAndShowGain("这么低的数据，看来没什么人下载啊。；好吧，这也难免的，毕竟刚刚开始，还有好多要学。");
            return;
        }
        if (todayTotalDownload < 200)
        {
            Player.Instance.playerPropertise.HappinessRecover(1);
            DialogueManager.Instance.SayMyWordAndShowGain("今天的下载量好像有点起色啊。；有点小开心，没准维护更新一下会更好呢。");
            return;
        }
        if (todayTotalDownload < 1000)
        {
            Player.Instance.playerPropertise.HappinessRecover(2);
            DialogueManager.Instance.SayMyWordAndShowGain("一天就有那么高的下载，说明大家对我做的东西还是认可的。；有时间的话去做一个总结吧。");
            return;
        }
        if (todayTotalDownload < 2000)
        {
            Player.Instance.playerPropertise.HappinessRecover(3);
            DialogueManager.Instance.SayMyWordAndShowGain("那么高的下载量，作为我一个人做的，已经算一个很好的成绩的吧？");
            return;
        }
        if (todayTotalDownload < 4000)
        {
            Player.Instance.playerPropertise.HappinessRecover(4);
            DialogueManager.Instance.SayMyWordAndShowGain("这段开发经历以后可以写进简历里了，一定会在面试的时候给自己加分的。");
            return;
        }
        if (todayTotalDownload < 12000)
        {
            Player.Instance.playerPropertise.HappinessRecover(6);
            DialogueManager.Instance.SayMyWordAndShowGain("哇哇哇，这么多人下载？？；我没看错吧，真的是想不到啊。");
            return;
        }
        Player.Instance.playerPropertise.HappinessRecover(8);
        DialogueManager.Instance.SayMyWordAndShowGain("震惊了。。按这样的情况，以后毕业了还是去创业吧。；很有做大做强的机会呢。");
        return;
    }



    /// <summary>
    /// Same scheme for the three-day holiday total with wider bounds and larger gains, e.g. 5000
    /// falls under 6000 and gives +6; 36000 or more gives +16.
    /// </summary>
    public void SayVocationDataFeelling()
    {
        if (todayTotalDownload < 100)
        {
            DialogueManager.Instance.SayMyWordAndShowGain("这么低的数据，看来没什么人下载啊。；好吧，这也难免的，毕竟刚刚开始，还有好多要学。");
            return;
        }
        if (todayTotalDownload < 600)
        {
            Player.Instance.playerPropertise.HappinessRecover(2);
            DialogueManager.Instance.SayMyWordAndShowGain("假期这些天的下载量好像有点起色啊。；有点小开心，没准维护更新一下会更好呢。");
            return;
        }
        if (todayTotalDownload < 3000)
        {
            Player.Instance.playerPropertise.HappinessRecover(4);
            DialogueManager.Instance.SayMyWordAndShowGain("居然有那么高的下载，说明大家对我做的东西还是认可的。；有时间的话去做一个总结吧。");
            return;
        }
        if (todayTotalDownload < 6000)
        {
            Player.Instance.playerPropertise.HappinessRecover(6);
            DialogueManager.Instance.SayMyWordAndShowGain("那么高的下载量，作为我一个人做的，已经算一个很好的成绩的吧？");
            return;
        }
        if (todayTotalDownload < 12000)
        {
            Player.Instance.playerPropertise.HappinessRecover(8);
            DialogueManager.Instance.SayMyWordAndShowGain("这段开发经历以后可以写进简历里了，一定会在面试的时候给自己加分的。");
            return;
        }
        if (todayTotalDownload < 36000)
        {
            Player.Instance.playerPropertise.HappinessRecover(12);
            DialogueManager.Instance.SayMyWordAndShowGain("哇哇哇，这么多人下载？？；我没看错吧，真的是想不到啊。");
            return;
        }
        Player.Instance.playerPropertise.HappinessRecover(16);
        DialogueManager.Instance.SayMyWordAndShowGain("震惊了。。。按这样的情况，以后毕业了还是去创业吧。；很有做大做强的机会呢。");
        return;
    }


    public int Get篮球赛胜率
    {
        get
        {
            return 篮球赛胜率;
        }
    }

    /// <summary>
    /// Adds i with no cap and posts a fixed message without the amount.
    /// </summary>
    public void 胜率提高(int i)
    {
        篮球赛胜率 += i;
        MessageManager.Instance.PushMessageInStack("篮球技巧提高了。");
    }

    public void 胜率提高AndDontTalk(int i)
    {
        篮球赛胜率 += i;
    }

    void SetBarsketball()
    {
        篮球赛胜率 = 40;
    }

    /// <summary>
    /// Fills CosmeticClassList from CosmeticSetting, parsing the type as an enum and level, action
    /// cost and effect as ints, each of which throws on bad text. The constructor takes Effect
    /// before ActionCosum.
    /// </summary>
    void LoadCosmetic()
    {
        XmlDocument xmlDoc = LoadXml("CosmeticSetting");
        XmlNodeList CosmeticList = xmlDoc.SelectNodes("descendant::Cosmetic");
        foreach (XmlNode node in CosmeticList)
        {
            XmlElement ele = (XmlElement)node;
            string CosmeticName = ele.GetAttribute("Name");
            CosmeticType cosmeticType = (CosmeticType)System.Enum.Parse(typeof(CosmeticType), node.SelectSingleNode("descendant::CosmeticType").InnerText);
            int Level = int.Parse(node.SelectSingleNode("descendant::Level").InnerText);
            string whenSelectWords = node.SelectSingleNode("descendant::WhenSelectWords").InnerText;
            int ActionCosum = int.Parse(node.SelectSingleNode("descendant::ActionCosum").InnerText);
            int Effect = int.Parse(node.SelectSingleNode("descendant::Effect").InnerText);

            CosmeticClass cosmeticClass = new CosmeticClass(CosmeticName, cosmeticType, Level, whenSelectWords,
                Effect, ActionCosum);

            CosmeticClassList.Add(cosmeticClass);

            // 魅可 is the starting cosmetic; LoadGame replaces MyCosmetics right after calling this
            // method.
            if (CosmeticName == "魅可")
            {
                MyCosmetics.Add(cosmeticClass);
            }
        }
    }


    /// <summary>
    /// For the catalog entry named cosmeticName: if nothing owned shares its type it is added, and
    /// if an owned item shares the type it is replaced only when the new Effect is higher. Owning
    /// type X at effect 3, buying X at 5 swaps them, while buying X at 2 changes nothing. An
    /// unknown name does nothing.
    /// </summary>
    public void BuyCosmetic(string cosmeticName)
    {
        Debug.Log("BUy");
        foreach (CosmeticClass cosmetic in CosmeticClassList)
        {
            if (cosmetic.cosmeticName == cosmeticName)
            {
                bool addNew = true;
                bool ReplaceOld = false;
                CosmeticClass RemoveOld = null;
                foreach (CosmeticClass myCosmetic in MyCosmetics)
                {
                    if (myCosmetic.cosmeticType == cosmetic.cosmeticType)
                    {
                        addNew = false;

                        if (cosmetic.Effect > myCosmetic.Effect)
                        {
                            RemoveOld = myCosmetic;
                            ReplaceOld = true;
                        }

                    }
                }

                if (ReplaceOld)
                {

                    MyCosmetics.Remove(RemoveOld);
                    MyCosmetics.Add(cosmetic);
                }

                if (addNew)
                {
                    MyCosmetics.Add(cosmetic);
                }



            }
        }
    }

    /// <summary>
    /// New-game setup, where later calls rely on earlier ones: contacts and their commands exist
    /// before WeChatMessageDayPass, and VideoList is filled before SelectTodayVideo. Win points
    /// start at 0 with a 30 win rate, the library keeps whatever FindGoodBookRate already holds
    /// with an empty history, and basketball starts at 40.
    /// </summary>
    public void 初始化()
    {
        LoadOriginMailList();
        SetAllLolData(0, 30);
        SetAllLibraryData(FindGoodBookRate, new BorrowHistory());
        LoadVideoInfo();
        LoadCommodity();
        WeChatMessageDayPass();
        SelectTodayVideo();
        SetBarsketball();
        LoadCosmetic();
    }





    /// <summary>
    /// Writes a BinaryFormatter snapshot to intera.save under persistentDataPath, replacing any
    /// earlier file. Contacts are stored by name only and the lists are handed over as the live
    /// objects; today's mail and chat, the rank thresholds, the rank, the title and the percent are
    /// not stored.
    /// </summary>
    public void SaveDate()
    {
        InteractiveManagerDateSaver interactiveManagerDateSaver = new InteractiveManagerDateSaver();

        foreach (Character character in MailList)
        {
            interactiveManagerDateSaver.MailistName.Add(character.GetCharacterName);
        }

        interactiveManagerDateSaver.RecieveMailFirstSentenceList = ReceivedMessagesFirstSentence;

        interactiveManagerDateSaver.CommoditiseList = CommodityList;
        interactiveManagerDateSaver.CurrentWinRate = WinRate;
        interactiveManagerDateSaver.CurrentWinPoint = WinPoint;
        interactiveManagerDateSaver.FindGoodBookRate = FindGoodBookRate;
        interactiveManagerDateSaver.borrowHistory = borrowHistory;
        interactiveManagerDateSaver.VideoList = VideoList;
        interactiveManagerDateSaver.CharacterThatHaveCompress = CharacterThatHaveCompress;

        interactiveManagerDateSaver.displayvideoList = displayVideoList;

        interactiveManagerDateSaver.projectList = ProjectList;

        interactiveManagerDateSaver.篮球赛胜率 = 篮球赛胜率;
        interactiveManagerDateSaver.MyCosmetics = MyCosmetics;
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

        System.IO.FileStream fileStream = System.IO.File.Create(Application.persistentDataPath + "/intera.save");

        bf.Serialize(fileStream, interactiveManagerDateSaver);
        fileStream.Close();
    }

    public void LoadGame()
    {
        // Does nothing when intera.save is absent.
        if (System.IO.File.Exists(Application.persistentDataPath + "/intera.save"))
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using System.IO.FileStream fileStream = System.IO.File.Open(Application.persistentDataPath + "/intera.save", System.IO.FileMode.Open);

            InteractiveManagerDateSaver interactiveManagerDateSaver = (InteractiveManagerDateSaver)bf.Deserialize(fileStream);
            fileStream.Close();

            // Contacts and their fresh commands are rebuilt before the stored values are copied
            // in.
            LoadMailList(interactiveManagerDateSaver.MailistName);

            ReceivedMessagesFirstSentence = interactiveManagerDateSaver.RecieveMailFirstSentenceList;

            CommodityList = interactiveManagerDateSaver.CommoditiseList;
            WinRate = interactiveManagerDateSaver.CurrentWinRate;
            WinPoint = interactiveManagerDateSaver.CurrentWinPoint;
            CharacterThatHaveCompress = interactiveManagerDateSaver.CharacterThatHaveCompress;

            VideoList = interactiveManagerDateSaver.VideoList;
            displayVideoList = interactiveManagerDateSaver.displayvideoList;

            ProjectList = interactiveManagerDateSaver.projectList;

            篮球赛胜率 = interactiveManagerDateSaver.篮球赛胜率;

            // The catalog is reloaded from XML before MyCosmetics is replaced by the saved list,
            // which drops the starter entry added by LoadCosmetic.
            LoadCosmetic();
            MyCosmetics = interactiveManagerDateSaver.MyCosmetics;

            // Thresholds and rank are rebuilt from the restored points, and a missing history
            // becomes a new empty one.
            SetAllLolData(WinPoint, WinRate);
            SetAllLibraryData(interactiveManagerDateSaver.FindGoodBookRate, interactiveManagerDateSaver.borrowHistory ?? new BorrowHistory());

            // The WeChat step runs, and the income message is re-sent from the stored figures
            // without advancing projects.
            WeChatMessageDayPass();
            SentProjectIncomeMessageByLoad();
        }
    }



}
