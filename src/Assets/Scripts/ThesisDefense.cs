/*
 * Runs the thesis defense scene as a chain of coroutines that print narration lines into Content
 * one at a time, each waiting for a mouse click. The intro hands the first question to Timer as a
 * callback. DoQuestion asks a random question from the current character's list and spawns a
 * ThesisDefenseOptions panel, which calls OptionClicked; QuestionEnd reacts to the answer and
 * loops back to DoQuestion until QuestionTimes answers have been given. ThesisDenfenseEnd then
 * shows the graduate button, and the button handlers step through the graduation montage, the
 * certificate and an ending picked from game stats. Update and WaitForClick share two flags so
 * that a click only counts while a line is waiting for it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

//論文答辯類
public class ThesisDefense : MonoBehaviour
{
    [SerializeField] public Text TextPrefabs;
    [SerializeField] public ThesisDefenseOptions thesisDefenseOptions;
    private StringBuilder output = new StringBuilder();
    public float WriteCharacterSpeed;
    public float TextInterval;

    public Image image;
    public Sprite GraduationSprite;

    public UIAnimation GetGraduationCertific;
    public Transform Content;

    //問幾次問題
    [Header("问多少次问题")]
    public int QuestionTimes;

    //問題次數
    private int QuestTimesHadAsk;

    private bool WaitUntillClick;
    public UIAnimation WhiteCover;

    //畢業按鈕
    public UIAnimation GraduateButton;

    public GraduateCertificate graduateCertificate;
    public AfterGraduate afterGraduate;

    [SerializeField] public Button AfterGraduationButton;

    public UIAnimation ClickContinue;
    /// <summary>
    /// Handshake with Update: WaitForClick sets this flag, Update turns a left click into
    /// waitForClick only while the flag is set, and WaitForClick then clears both, so clicks made
    /// while a line is still fading in are ignored.
    /// </summary>
    bool ClickerContinueIsReady;
    bool waitForClick;
    bool IsClickRightOption;

    /// <summary>
    /// Entry format parsed by DoOptions: the question text, then ￥, then answers separated by ；,
    /// each written as label：true or label：false. Entries are removed once asked, so each is asked
    /// at most once while this component lives.
    /// </summary>
    private List<string> QuestionList = new List<string>() {
        "一般建筑的抗震等级为几级？￥六级：false；七级：true；八级：false",
        "从施工的角度，可以根据土的什么性质进行分类？￥坚硬程度：true；承载能力：false；可塑性：false",
        "什么因素可以影响填土压实？￥土的含水率：true；土的粗细：false；土的重量：false",
        "混凝土最高可以从几米的高度自由坠落？￥3米：false；2米：true；1米：false"
    };

    private List<string> QuestionListTaldaria = new List<string>() {
        "数据int的取值范围为多少？￥正负2^29：false；正负2^31：true；正负2^30：false",
        "哪种线性表需要分配较大空间，插入和删除不需要移动元素？￥静态链表：true；单链表：false；线性链表：false",
        "串S='software',则它的子串数目是多少个？￥37：true；8：false；36：false",
        "在一个无向图中，所有顶点的度数之和等于所有边数的多少倍？￥1倍：false；2倍：true；4倍：false"
    };

    private List<string> QuestionListFeifei = new List<string>() {
        "地球上最大的生物系统是什么？￥海洋圈：false；生物圈：true；森林圈：false",
        "在生态系统中，蚯蚓被分为什么类？￥分解者：true；生产者：false；消费者：false",
        "能把生物残骸中的有机物分解的生物有哪些？￥硝化细菌：false；枯草细菌：true；草履虫：false",
        "生态系统中能将太阳能转化到生态群落中的是？￥蚯蚓：false；绿藻：true；酵母菌：false"
    };

    private string[] QuestionArray = new string[] {
        "一级建筑的使用年限为几年？￥75年：false；100年：true；125年：false"
        , "从施工的角度，可以根据土的什么性质进行分类？￥坚硬程度：true；承载能力：false；可塑性：false" , "什么因素可以影响填土压实？￥土的含水率：true；土的粗细：false；土的重量：false", "混凝土最高可以从几米的高度自由坠落？￥3米：false；2米：true；1米：false"
    };

    private string[] QuestionArrayTaldaria = new string[] {
        "数据int的取值范围为多少？￥正负2^29：false；正负2^31：true；正负2^30：false"
        , "哪种线性表需要分配较大空间，插入和删除不需要移动元素？￥静态链表：true；单链表：false；线性链表：false" , "串S='software',则它的子串数目是多少个？￥37：true；8：false；36：false", "在一个无向图中，所有顶点的度数之和等于所有边数的多少倍？￥1倍：false；2倍：true；4倍：false"
    };

    /// <summary>
    /// Reaction lines; QuestionEnd picks one at random from this array or from WrongAnswerArray,
    /// depending on the answer.
    /// </summary>
    private string[] RightAnswerArray = new string[] {
        "戴眼镜的教授点了点头。", "教授轻轻点点头，表示赞同。", "教授欣慰地说：“不错。”"
    };

    private string[] WrongAnswerArray = new string[] {
        "教授叹了口气，微微摇头。", "教授看着你，露出难以置信的表情。", "“错啦错啦。”戴眼镜教授直摇头。"
    };

    /// <summary>
    /// Opening lines; one is picked at random at the start of each question.
    /// </summary>
    private string[] BegginQuestArray = new string[] {
        "同学，你先暂停一下，这里有个问题想问你。", "同学，你停一下回答我们一个问题。", "同学啊，你先别急着说，我先问你个问题。"
    };

    //答辯前重置屬性
    private void ResetThesisDefense()
    {
        // Clears the asked-question count that QuestionEnd compares against QuestionTimes.
        QuestTimesHadAsk = 0;
        WaitUntillClick = false;
        IsClickRightOption = false;
    }

    private void Update()
    {
        // A left click is recorded only while WaitForClick has armed ClickerContinueIsReady, and
        // waitForClick stays true until WaitForClick consumes it.
        if (ClickerContinueIsReady)
        {
            if (Input.GetMouseButtonDown(0))
            {
                waitForClick = true;
            }
        }
    }

    //答辯開始協程
    public void ThesisDenfenseBeggin()
    {
        // Entry point for the defense; the intro coroutine drives the rest of the chain.
        StartCoroutine(DoThesisDenfenseBeggin());
    }

    //顯示每一句
    public IEnumerator DoSentense(string sentence)
    {
        // Each line becomes a new Text under Content. It fades in over 0.5 s with a tap sound and
        // is held for TextInterval seconds, then the coroutine waits for a click. Callers that
        // yield on it therefore advance only after the player clicks.
        Text temtext = Instantiate(TextPrefabs, Content);
        temtext.text = sentence;
        var temAni = temtext.gameObject.AddComponent<UIAnimation>();
        yield return StartCoroutine(temAni.FadeIn(1 * 0.5f));
        SoundManager.Instance.PlayTapSound();
        yield return new WaitForSeconds(this.TextInterval);
        yield return StartCoroutine(WaitForClick());
    }

    //清空content
    public void ClearContent()
    {
        // Walks the children from last to first and destroys each one; Destroy takes effect at the
        // end of the frame, so all old lines vanish together.
        for (int i = Content.childCount - 1; i >= 0; i--)
        {
            Destroy(Content.GetChild(i).gameObject);
        }
    }

    public IEnumerator DoThesisDenfenseBeggin()
    {
        // The greeting uses the current character's display name; if WhosWorld matches none of the
        // three, no greeting line is shown.
        yield return StartCoroutine(DoSentense("你走进教室，几位教授已经等候你多时。"));
        yield return StartCoroutine(DoSentense("你深吸一口气，忐忑地走上讲台。"));
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            yield return StartCoroutine(DoSentense("“" + "皮皮" + "同学，现在论文答辩正式开始。”"));
        }
        else
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
            {
                yield return StartCoroutine(DoSentense("“" + "小胡" + "同学，现在论文答辩正式开始。”"));
            }
            else
            {
                if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
                {
                    yield return StartCoroutine(DoSentense("“" + "菲菲" + "同学，现在论文答辩正式开始。”"));
                }
            }
        }
        // The first question is not started here but passed to Timer as a callback, with the same
        // label used for every later step.
        Timer.Instance.ActionPointComsumeLong(() => { StartCoroutine(DoQuestion()); }, "答辩中");
    }

    public IEnumerator WaitForClick()
    {
        // Arms Update to listen, then polls once per frame until a click arrives. Clearing both
        // flags afterwards makes the next WaitForClick need a fresh click.
        ClickerContinueIsReady = true;

        while (!waitForClick)
        {
            yield return null;
        }

        waitForClick = false;
        ClickerContinueIsReady = false;
    }

    public IEnumerator DoQuestion()
    {
        // Each question starts on a cleared Content, so only this question's lines are visible.
        ClearContent();
        var beggingStr = BegginQuestArray[Random.Range(0, BegginQuestArray.Length)];
        yield return StartCoroutine(DoSentense(beggingStr));
        yield return StartCoroutine(DoSentense("一位教授突然对你说。"));
        yield return StartCoroutine(DoOptions());
    }

    public IEnumerator DoOptions()
    {
        string OptionStr = String.Empty;
        // Picks a random entry from the current character's list and removes it by value, so later
        // calls draw only from the remaining questions.
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            OptionStr = QuestionList[UnityEngine.Random.Range(0, QuestionList.Count)];
            QuestionList.Remove(OptionStr);
        }
        else
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
            {
                OptionStr = QuestionListTaldaria[UnityEngine.Random.Range(0, QuestionListTaldaria.Count)];
                QuestionListTaldaria.Remove(OptionStr);
            }
            else
            {
                if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
                {
                    OptionStr = QuestionListFeifei[UnityEngine.Random.Range(0, QuestionListFeifei.Count)];
                    QuestionListFeifei.Remove(OptionStr);
                }
            }
        }

        // Parsing trace: for "Q？￥A：false；B：true", questionParts is ["Q？", "A：false；B：true"] and
        // answers is ["A：false", "B：true"], so option A is wrong and option B is right.
        string[] questionParts = Regex.Split(OptionStr, "￥");
        Debug.Log("str" + questionParts[0]);
        string[] answers = Regex.Split(questionParts[1], "；");
        Debug.Log("Anscers" + answers.Length);
        List<ThesisDefenseOption> OptionList = new List<ThesisDefenseOption>();
        for (int i = 0; i < answers.Length; i++)
        {
            string[] answerParts = Regex.Split(answers[i], "：");
            ThesisDefenseOption option = new ThesisDefenseOption();
            // bool.Parse accepts true or false in any letter case and throws FormatException for
            // anything else, so every answer needs one of these after the colon.
            option.IsTheRightChoose = bool.Parse(answerParts[1]);
            option.OptionName = answerParts[0];

            OptionList.Add(option);
        }

        Debug.Log("OptionListCount" + OptionList.Count);

        yield return StartCoroutine(DoSentense("“" + questionParts[0] + "”"));
        yield return StartCoroutine(DoSentense("你想了想，然后回答。"));
        // The options panel goes under Content after the two lines; its buttons call OptionClicked
        // with whether the picked option was right.
        var optionsPanel = Instantiate(thesisDefenseOptions, Content);
        optionsPanel.ShowOption(OptionList, this);
    }

    //選項被點
    public void OptionClicked(bool RightOrFalse)
    {
        StartCoroutine(QuestionEnd(RightOrFalse));
    }

    IEnumerator QuestionEnd(bool RightOrFalse)
    {
        // Counted before the check: with QuestionTimes 3, the third answer gives 3 < 3, which is
        // false, and the defense ends.
        QuestTimesHadAsk++;
        if (RightOrFalse)
        {
            string RightSay = RightAnswerArray[Random.Range(0, RightAnswerArray.Length)];
            // Only right answers add to the global tally.
            GlobalMemery.ThesisDenfenseRightTimes++;
            yield return StartCoroutine(DoSentense(RightSay));
            // DoSentense already waited for one click, so this asks for a second click before the
            // next step.
            yield return StartCoroutine(WaitForClick());
            // Right or wrong, the next question or the ending is again passed to Timer as a
            // callback.
            if (QuestTimesHadAsk < QuestionTimes)
            {
                Timer.Instance.ActionPointComsumeLong(() => { StartCoroutine(DoQuestion()); }, "答辩中");
            }
            else
            {
                Timer.Instance.ActionPointComsumeLong(() => { StartCoroutine(ThesisDenfenseEnd()); }, "答辩中");
            }
        }
        else
        {
            string WrongSay = WrongAnswerArray[Random.Range(0, WrongAnswerArray.Length)];

            yield return StartCoroutine(DoSentense(WrongSay));
            yield return StartCoroutine(WaitForClick());
            if (QuestTimesHadAsk < QuestionTimes)
            {
                Timer.Instance.ActionPointComsumeLong(() => { StartCoroutine(DoQuestion()); }, "答辩中");
            }
            else
            {
                Timer.Instance.ActionPointComsumeLong(() => { StartCoroutine(ThesisDenfenseEnd()); }, "答辩中");
            }
        }
    }

    IEnumerator ThesisDenfenseEnd()
    {
        ClearContent();
        yield return StartCoroutine(DoSentense("你完成了你的论文答辩，静静地等待教授们的提问。"));
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            yield return StartCoroutine(DoSentense("“" + "皮皮" + "同学，问题已经问完了。”"));
        }
        else
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
            {
                yield return StartCoroutine(DoSentense("“" + "小胡" + "同学，问题已经问完了。”"));
            }
            else
            {
                if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
                {
                    yield return StartCoroutine(DoSentense("“" + "菲菲" + "同学，问题已经问完了。”"));
                }
            }
        }
        yield return StartCoroutine(DoSentense("“恭喜你毕业了。”"));
        // The graduate button appears only after the closing lines; clicking it runs Graduation.
        yield return StartCoroutine(GraduateButton.FadeIn(0.2f));
    }

    //畢業按鈕點擊
    public void Graduation()
    {
        // Disabling and hiding the button first keeps a second click from starting another
        // DoGraduation.
        GraduateButton.GetComponent<Button>().interactable = false;
        GraduateButton.gameObject.SetActive(false);
        StartCoroutine(DoGraduation());
    }

    private IEnumerator DoGraduation()
    {
        ClearContent();
        // The background sprite is swapped while the white cover is fully faded in, which hides
        // the change.
        yield return StartCoroutine(WhiteCover.FadeIn(0.5f));
        image.sprite = GraduationSprite;
        yield return StartCoroutine(WhiteCover.FadeOut(0.5f));
        yield return StartCoroutine(DoSentense("你永远也忘不了那一天。"));
        yield return StartCoroutine(DoSentense("那一天，你们毕业了。"));
        yield return StartCoroutine(DoSentense("你们把学士帽高高地抛向天空。"));
        yield return StartCoroutine(DoSentense("你们相拥而泣，互相祝愿一个美好的前程。"));
        yield return StartCoroutine(DoSentense("你们在校园的每一个角落摆拍。"));
        yield return StartCoroutine(DoSentense("你们在毕业舞会上尽情起舞。"));
        yield return StartCoroutine(DoSentense("你们如此努力地在这片校园里留下自己最后的足迹。"));
        // The certificate button fades in last; clicking it runs GetCertificate.
        yield return StartCoroutine(GetGraduationCertific.FadeIn(0.5f));
    }

    public void GetCertificate()
    {
        StartCoroutine(DoGetCertificate());
        // The button is disabled in the same call, so the certificate sequence is started once per
        // click handler run.
        GetGraduationCertific.GetComponent<Button>().interactable = false;
    }

    IEnumerator DoGetCertificate()
    {
        yield return StartCoroutine(WhiteCover.FadeIn(0.5f));
        // The certificate is activated under the cover; its own coroutine is started without being
        // awaited.
        graduateCertificate.gameObject.SetActive(true);
        yield return StartCoroutine(WhiteCover.FadeOut(0.5f));
        StartCoroutine(graduateCertificate.DoGraduateCertificate());
    }

    public void AfterGradution()
    {
        StartCoroutine(DoAfterGraduation());
        AfterGraduationButton.interactable = false;
    }

    IEnumerator DoAfterGraduation()
    {
        // Endings are checked in order and the first match wins. The comparisons are strict, so a
        // GraduationPoint of exactly 250000 falls to the next tier.
        yield return StartCoroutine(WhiteCover.FadeIn(0.5f));
        afterGraduate.gameObject.SetActive(true);
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            // Example: WinPoint 3000 and GraduationPoint 200000 fail the first two checks and pass
            // > 150000, giving EndName.工程专家.
            if (InteractiveManager.Instance.WinPoint > 4000)
            {
                afterGraduate.End(EndName.电竞冠军);
            }
            else if (GlobalMemery.GraduationPoint > 250000)
            {
                afterGraduate.End(EndName.地产大亨);
                // These two PlayerPrefs keys are written as 1 only in this branch.
                PlayerPrefs.SetInt("小胡已解锁", 1);
                PlayerPrefs.SetInt("菲菲已解锁", 1);
            }
            else if (GlobalMemery.GraduationPoint > 150000)
            {
                afterGraduate.End(EndName.工程专家);
            }
            else if (GlobalMemery.GraduationPoint > 100000)
            {
                afterGraduate.End(EndName.结构设计师);
            }
            else
            {
                afterGraduate.End(EndName.施工员);
            }
            yield return StartCoroutine(WhiteCover.FadeOut(0.5f));
        }
        else
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
            {
                // Taldaria's endings check code skill above 1500, then published downloads through
                // CheckDownloadMoreThanMillion, then the GraduationPoint tiers.
                if (Player.Instance.playerPropertise.GetCodeSkill > 1500)
                {
                    afterGraduate.End(EndName.游戏制作人);
                }
                else if (CheckDownloadMoreThanMillion())
                {
                    afterGraduate.End(EndName.科技巨头);
                }
                else if (GlobalMemery.GraduationPoint > 250000)
                {
                    afterGraduate.End(EndName.创业者);
                }
                else if (GlobalMemery.GraduationPoint > 100000)
                {
                    afterGraduate.End(EndName.资深主程);
                }
                else
                {
                    afterGraduate.End(EndName.底层码农);
                }
                yield return StartCoroutine(WhiteCover.FadeOut(0.5f));
            }
            else
            {
                if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
                {
                    // Feifei's endings check charm above 600, then the student union role through
                    // CheckStudentUnion, then GraduationPoint.
                    if (Player.Instance.playerPropertise.GetCharm > 600f)
                    {
                        afterGraduate.End(EndName.慈善演讲家);
                    }
                    else if (CheckStudentUnion())
                    {
                        afterGraduate.End(EndName.人民公仆);
                    }
                    else if (GlobalMemery.GraduationPoint > 250000)
                    {
                        afterGraduate.End(EndName.西部支教);
                    }
                    else
                    {
                        afterGraduate.End(EndName.公司人事);
                    }
                    yield return StartCoroutine(WhiteCover.FadeOut(0.5f));
                }
            }
        }
    }

    bool CheckStudentUnion()
    {
        // True only when the union class equals StudentUnionClass.会长.
        if (GameManager.Instance.officeManager.studentInformation.UnionClass.Equals(StudentUnionClass.会长))
        {
            return true;
        }
        return false;
    }

    bool CheckDownloadMoreThanMillion()
    {
        int totalDownload = 0;
        // Sums downloads only over projects whose stat equals ZCodeProjectStat.Pulishment. The
        // total must be strictly above 1,000,000, so exactly one million returns false.
        foreach (var item in InteractiveManager.Instance.ProjectList)
        {
            if (item.GetZCodeProjectStat.Equals(ZCodeProjectStat.Pulishment))
            {
                totalDownload += item.GetTotalDownload;
            }
        }

        if (totalDownload > 1000000)
        {
            return true;
        }
        return false;
    }
}

//選項數據類
public class ThesisDefenseOption
{
    //選項名字
    public string OptionName;

    /// <summary>
    /// Set from the true/false part of a question entry; ThesisDefenseOptions uses it to choose
    /// which result a button reports.
    /// </summary>
    public bool IsTheRightChoose;
}
