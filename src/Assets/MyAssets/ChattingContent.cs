/*
 * Renders a chat conversation into the Content scroll container from a script string whose
 * segments are separated by "；". Plain segments become character message bubbles. Segments
 * starting with "$" are commands whose name and argument are split on "："; they produce transfer
 * cards, player bubbles, data cards, notices or a tip animation. DoContent plays segments one at a
 * time with a sound and a DialogueInterval pause and applies money gains, while DoContentImmediate
 * rebuilds the same history at once, for replaying stored chats. CheckContentHeight grows the
 * container to fit its children, and Clear removes them and restores the height recorded in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Text;

public class ChattingContent : MonoBehaviour
{
    public Transform Content;
    /// <summary>
    /// Height of Content captured in Awake; CheckContentHeight never sets the container smaller
    /// than this, and Clear and SetOriginHeight return to it.
    /// </summary>
    float OriginHeight;
    public WeChatSingelMessage CharacterMessagePrefabs;
    public WeChatSingelMessage PlayerMessagePrefabs;
    public TransferMoneyMessage transferMoneyImgPrefabs;
    public ShowData ShowDowmloadDataPrefabs;
    public GameObject NowTextPrefabs;
    public RewardContent RewardContentPrefabs;
    public UIAnimation CompressTips;
    /// <summary>
    /// Seconds DoContent waits after each message before it shows the next one.
    /// </summary>
    public float DialogueInterval;
    protected StringBuilder output = new StringBuilder();
    private void Awake()
    {
        // Read in Awake, before any message is added, so it holds the empty container's height
        // that later resets depend on.
        OriginHeight = Content.GetComponent<RectTransform>().sizeDelta.y;
        Debug.Log("OriginHeight" + OriginHeight.ToString());
    }

    /// <summary>
    /// Builds the whole conversation in one frame without sounds, pauses or money gains, so a
    /// stored chat can be shown again without paying out again. It has no "表白提醒" case, so that
    /// command falls to the default branch and only logs an error.
    /// </summary>
    public void DoContentImmediate(string content, string characterName)
    {
        string[] sentence = Regex.Split(content, "；");
        for (int i = 0; i < sentence.Length; i++)
        {
            // Every segment needs at least one character: an empty segment, such as one after a
            // trailing "；", makes Substring(0, 1) throw.
            string Signal = sentence[i].Substring(0, 1);
            if (Signal.Equals("$"))
            {
                // Drops the leading "$" and the segment's final character, then splits the name
                // from the argument on "：". For "$", then "转账：50", then one closing character,
                // NewContent is "转账：50" and signals is ["转账", "50"].
                string NewContent = sentence[i].Substring(1, sentence[i].Length - 2);
                string[] signals = Regex.Split(NewContent, "：");
                switch (signals[0])
                {
                    case "转账":
                        DoTransferImmediate(int.Parse(signals[1]), characterName);
                        break;
                    case "主角":
                        DoPlayerSentenceImmediate(signals[1]);
                        break;
                    case "约会":
                        Instantiate(NowTextPrefabs, Content);//约会微聊消息提示，近期两字均是一段时间后实现,
                        break;
                    case "小胡":
                        DoShowDataImmediate();
                        CheckContentHeight();
                        break;
                    default:
                        Debug.LogError("SomethingWrong");
                        break;
                }
            }
            else
            {
                DoSentenceImmediate(sentence[i], characterName);
            }
        }
        // The Immediate helpers don't resize the container, so this single call after the loop
        // covers every child added above.
        CheckContentHeight();
    }
    /// <summary>
    /// Shows each segment in turn and waits on it before starting the next, so a caller that yields
    /// on this coroutine resumes only after the last message and its pause.
    /// </summary>
    public IEnumerator DoContent(string content, string characterName)
    {

        string[] sentence = Regex.Split(content, "；");
        for (int i = 0; i < sentence.Length; i++)
        {
            // The notification sound plays once per segment, commands included.
            SoundManager.Instance.PlayWechatSound();
            string Signal = sentence[i].Substring(0, 1);
            if (Signal.Equals("$"))
            {
                string NewContent = sentence[i].Substring(1, sentence[i].Length - 2);
                string[] signals = Regex.Split(NewContent, "：");
                switch (signals[0])
                {

                    case "转账":
                        yield return StartCoroutine(DoTransfer(int.Parse(signals[1]), characterName));
                        // Money is granted only after the transfer card has appeared and its pause
                        // has passed; the amount is parsed again from the same argument.
                        Player.Instance.GainMoney(int.Parse(signals[1]));
                        break;
                    case "主角":
                        yield return StartCoroutine(DoPlayerSentence(signals[1]));
                        break;
                    case "约会":
                        // The notice appears only after the timer's action-point coroutine has
                        // finished.
                        yield return StartCoroutine(Timer.Instance.DoActionPointComsumeLong(null, "一段时间后"));
                        Instantiate(NowTextPrefabs, Content);//约会微聊消息提示，近期两字均是一段时间后实现,
                        CheckContentHeight();
                        break;
                    case "小胡":
                        yield return StartCoroutine(DoShowData());//自测数据发送
                        // Credits the total that InteractiveManager reports for today along with
                        // the data card.
                        Player.Instance.GainMoney(InteractiveManager.Instance.GetTodayTotalIncome);
                        CheckContentHeight();
                        break;
                    case "表白提醒":
                        yield return StartCoroutine(DoShowCompressTips());
                        CheckContentHeight();
                        break;
                    default:
                        Debug.LogError("SomethingWrong");
                        break;
                }
            }
            else
            {
                yield return StartCoroutine(DoSentence(sentence[i], characterName));
            }
        }

    }

    private IEnumerator DoShowCompressTips()
    {
        yield return StartCoroutine(CompressTips.GetComponent<UIAnimation>().ScaleIn(0.2f));
    }

    private IEnumerator DoSentence(string sentence, string characterName)
    {
        WeChatSingelMessage message = Instantiate(CharacterMessagePrefabs, Content);
        message.SetThis(sentence, characterName);
        CheckContentHeight();
        yield return new WaitForSeconds(DialogueInterval);
    }
    private void DoSentenceImmediate(string sentence, string characterName)
    {
        WeChatSingelMessage message = Instantiate(CharacterMessagePrefabs, Content);
        message.SetThis(sentence, characterName);
    }
    public IEnumerator DoPlayerSentence(string sentence)
    {
        WeChatSingelMessage message = Instantiate(PlayerMessagePrefabs, Content);
        message.SetThis(sentence, "我");
        CheckContentHeight();
        yield return new WaitForSeconds(DialogueInterval);
    }
    private void DoPlayerSentenceImmediate(string sentence)
    {
        WeChatSingelMessage message = Instantiate(PlayerMessagePrefabs, Content);
        message.SetThis(sentence, "我");

    }
    /// <summary>
    /// Sums the heights of all children plus the top and bottom padding of the VerticalLayoutGroup
    /// on this object, and enlarges Content only when that total exceeds OriginHeight; it never
    /// shrinks it. With children of 120, 80 and 200 and padding of 10 and 10 the total is 420, so
    /// an OriginHeight of 300 becomes 420, while a total of 250 leaves it unchanged. Spacing
    /// between children isn't counted.
    /// </summary>
    private void CheckContentHeight()
    {
        float height = 0f;
        for (int i = 0; i < Content.childCount; i++)
        {
            height += Content.GetChild(i).GetComponent<RectTransform>().sizeDelta.y;
        }
        height += GetComponent<VerticalLayoutGroup>().padding.top + GetComponent<VerticalLayoutGroup>().padding.bottom;
        if (height > OriginHeight)
        {
            Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().sizeDelta.x, height);

        }
    }

    private IEnumerator DoTransfer(int money, string characterName)
    {
        TransferMoneyMessage transferMoney = Instantiate(transferMoneyImgPrefabs, Content);
        transferMoney.SetThis(money, characterName);
        CheckContentHeight();
        yield return new WaitForSeconds(DialogueInterval);
    }
    private IEnumerator DoShowData()
    {
        ShowData show = Instantiate(ShowDowmloadDataPrefabs, Content);
        show.SetThis();
        CheckContentHeight();
        yield return new WaitForSeconds(DialogueInterval);
    }
    private void DoShowDataImmediate()
    {
        ShowData show = Instantiate(ShowDowmloadDataPrefabs, Content);
        show.SetThis();
    }
    private void DoTransferImmediate(int money, string characterName)
    {
        TransferMoneyMessage transferMoney = Instantiate(transferMoneyImgPrefabs, Content);
        transferMoney.SetThis(money, characterName);
    }

    /// <summary>
    /// Adds one reward row per string MessageManager returns, then resizes once for all of them.
    /// </summary>
    public void ShowRewardContent()
    {
        List<string> rewards = MessageManager.Instance.GetStackMessageStrOneByOne();
        foreach (string reward in rewards)
        {
            RewardContent content = Instantiate(RewardContentPrefabs, Content);
            content.SetRewardContent(reward);

        }
        CheckContentHeight();
    }
    public void Clear()
    {
        // Destroy takes effect at the end of the frame, so the height is reset directly below
        // rather than recomputed from children that still exist.
        for (int i = Content.childCount - 1; i >= 0; i--)
        {
            Destroy(Content.GetChild(i).gameObject);
        }
        SetOriginHeight();
    }
    public void SetOriginHeight()
    {
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().sizeDelta.x, OriginHeight);
    }
}
