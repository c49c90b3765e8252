/*
 * Runs one in-office conversation with a character as coroutines. DoDialogue fills the header,
 * scales the box in and hands the dialogue node to Chatting. The text is split on full-width
 * semicolons, each part is typed out one character at a time, and playback waits for a mouse click
 * between parts. The node's WhenContentEnd element then picks what happens next: options that
 * branch into nested dialogue through ChattingLoop, stat rewards, or a new work item. Both of the
 * last two end in DoContentAndClose, which closes the box. Update and the continue prompt share
 * two flags so that only clicks made while the prompt is visible advance the text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;
using System.Text;

public class OfficeDialogueBox : MonoBehaviour
{
    /// <summary>
    /// Set by DoDialogue; TalkEnd applies 好感度 rewards to this character.
    /// </summary>
    [HideInInspector] public Character ChattingObject;
    public Image Portrait;
    public Text Content;
    public Text CharacterName;
    public Text ClickerContinue;
    public Text Department;
    public Text FavoriteDegree;

    public List<OfficeDialogueOption> DialogueOptionlist;

    /// <summary>
    /// Only true while the continue prompt is fully shown, which keeps clicks during typing from
    /// advancing the text.
    /// </summary>
    private bool ClickerContinueIsReady;
    /// <summary>
    /// Set by Update on a click and consumed, by resetting it to false, in the sentence loops.
    /// </summary>
    private bool waitForClick;
    [SerializeField] protected float WriteCharacterSpeed;
    protected StringBuilder output = new StringBuilder();

    void Update()
    {
        if (ClickerContinueIsReady)
        {
            if (Input.GetMouseButtonDown(0))
            {
                waitForClick = true;
            }
        }
    }
    /// <summary>
    /// The Department text only changes for two specific names; for anyone else it keeps whatever
    /// it last showed.
    /// </summary>
    public IEnumerator DoDialogue( Character cha,XmlNode dialogueInfo)
    {
        ChattingObject = cha;
        CharacterName.text = cha.GetCharacterName;
        FavoriteDegree.text = "好感度" + cha.relationshipAndFavorite.GetFavoriteDegree.ToString();
        Content.text = string.Empty;
        if (cha.GetCharacterName == "阿成")
        {
            Department.text = "体育部";
        }
        if( cha.GetCharacterName =="小伟")
        {
            Department.text = "宣传部";
        }
        gameObject.SetActive(true);
        // The portrait is loaded from Resources by character name, so each speaker needs a sprite
        // with exactly that name under that folder.
        Portrait.sprite = Resources.Load<Sprite>("Feifei/DialoguePortrait/" + cha.GetCharacterName);
        yield return StartCoroutine(GetComponent<UIAnimation>().ScaleIn(0.2f));
        yield return StartCoroutine(Chatting(dialogueInfo));
    }


    /// <summary>
    /// Each part ends with one wait for a click, so text without a separator still needs one click
    /// before the end-of-content action runs.
    /// </summary>
    IEnumerator DoContent(string content)
    {
     
        string[] sentence = Regex.Split(content, "；");
        for (int i = 0; i < sentence.Length; i++)
        {
            yield return StartCoroutine(DoSentence(sentence[i]));
            // Polls once per frame until Update records a click.
            while (waitForClick == false)
            {
                yield return null;
            }
            waitForClick = false;
            yield return StartCoroutine(HideContinueText());
        }
    }

    private void CloseThis()
    {
        StartCoroutine(GetComponent<UIAnimation>().ScaleOut(0.2f));
    }


    /// <summary>
    /// Same loop as DoContent, then checks friendship and scales the box out. An empty string still
    /// yields one empty part, so even an empty message waits for one click before closing.
    /// </summary>
    IEnumerator DoContentAndClose(string content)
    {

        string[] sentence = Regex.Split(content, "；");
        for (int i = 0; i < sentence.Length; i++)
        {
            yield return StartCoroutine(DoSentence(sentence[i]));
            while (waitForClick == false)
            {
                yield return null;
            }
            waitForClick = false;
            yield return StartCoroutine(HideContinueText());
        }
        DialogueManager.Instance.CheckBecomeFriend();
        CloseThis();
    }

    /// <summary>
    /// Clears the buffer first so each part replaces the last instead of being appended to it.
    /// </summary>
    IEnumerator DoSentence(string sentence)
    {
        
        // Hides the prompt first, so the click flag cannot be set while the part is still typing.
        yield return StartCoroutine(HideContinueText());
        output.Remove(0, output.Length);
        for (int i = 0; i < sentence.Length; i++)
        {
            string letter = sentence.Substring(i, 1);
            output.Append(letter);
            Content.text = output.ToString();
            // A tap sounds on even positions only, so a five-character part plays three taps, at
            // positions 0, 2 and 4.
            if (i % 2 == 0)
            {
                SoundManager.Instance.PlayTapSound();
            }
            // WriteCharacterSpeed is characters per second and must be positive; at 20 each
            // character waits 0.05 s.
            yield return new WaitForSeconds(1f / WriteCharacterSpeed);
        }
        yield return StartCoroutine(ShowContinueText());
    }

    IEnumerator ShowContinueText()
    {
        yield return StartCoroutine(ClickerContinue.GetComponent<UIAnimation>().FadeIn(0.1f));
        ClickerContinueIsReady = true;
    }
    IEnumerator HideContinueText()
    {
        ClickerContinueIsReady = false;
        yield return StartCoroutine(ClickerContinue.GetComponent<UIAnimation>().FadeOut(0.1f));
    }


    /// <summary>
    /// Requires ./Content and ./WhenContentEnd children; a missing one raises a null reference
    /// after or before the text plays.
    /// </summary>
    IEnumerator Chatting( XmlNode xmlNode)
    {
        string content = xmlNode.SelectSingleNode("./Content").InnerText;
        Debug.Log("Running2");
        yield return StartCoroutine(DoContent(content));
        string ActionWhenContentEnd = ((XmlElement)xmlNode.SelectSingleNode("./WhenContentEnd")).GetAttribute("Action");
        switch (ActionWhenContentEnd)
        {
            // Leaves the box open; the player's choice continues the talk through ChattingLoop.
            case "Options":
                XmlNodeList OptionList = xmlNode.SelectSingleNode("./WhenContentEnd").SelectNodes("./Option");
                SetOption(OptionList);
                break;
            case "TalkEnd":
                XmlNodeList RewardList = xmlNode.SelectSingleNode("./WhenContentEnd").ChildNodes;
                TalkEnd(RewardList);
                break;
            // The task name is the text of the first child of WhenContentEnd; the box closes after
            // a fixed notice.
            case "AddWork":
                string TaskName = xmlNode.SelectSingleNode("./WhenContentEnd").ChildNodes[0].InnerText;
                GameManager.Instance.officeManager.AddWork(TaskName);
                StartCoroutine(DoContentAndClose("（工作板上新增了一项工作）"));
                break;
            default:
                Debug.LogError("SomethingWrong");
                break;
        }
    }
    /// <summary>
    /// Same handling as Chatting, started for the nested ./Dialogue of a chosen option, so branches
    /// can chain until some node ends in TalkEnd or AddWork.
    /// </summary>
    public IEnumerator ChattingLoop(XmlNode xmlNode)
    {
        string content = xmlNode.SelectSingleNode("./Content").InnerText;
        yield return StartCoroutine(DoContent(content));
        string ActionWhenContentEnd = ((XmlElement)xmlNode.SelectSingleNode("./WhenContentEnd")).GetAttribute("Action");
        switch (ActionWhenContentEnd)
        {
            case "Options":
                XmlNodeList OptionList = xmlNode.SelectSingleNode("./WhenContentEnd").SelectNodes("./Option");
                SetOption(OptionList);
                break;
            case "TalkEnd":
                XmlNodeList RewardList = xmlNode.SelectSingleNode("./WhenContentEnd").ChildNodes;
                TalkEnd(RewardList);
                break;
            case "AddWork":
                string TaskName = xmlNode.SelectSingleNode("./WhenContentEnd").ChildNodes[0].InnerText;
                GameManager.Instance.officeManager.AddWork(TaskName);
                StartCoroutine(DoContentAndClose("（工作板上新增了一项工作）"));
                break;
            default:
                Debug.LogError("SomethingWrong");
                break;
        }   
    }

    /// <summary>
    /// Fills option slots in order, labelled from 1; there must be at least as many
    /// DialogueOptionlist slots as Option nodes, and each Option needs a ./Consume child.
    /// </summary>
    private void SetOption(XmlNodeList OptionList)
    {
        int i = 1;
        foreach (XmlNode item in OptionList)
        {
            XmlElement optionElement = (XmlElement)item;
            string OptionContent = optionElement.GetAttribute("OptionName")+item.SelectSingleNode("./Consume").InnerText;
            // In C# 5 and later the foreach variable is fresh on each pass, so each button's
            // lambda keeps its own option node.
            DialogueOptionlist[i - 1].SetOption(i.ToString(), OptionContent, () =>
            {
                ChooseOption(item);
                // Hides every slot, including ones not used this round; HideOption skips inactive
                // ones.
                HideAllOption();
            });
            i++;
        }
    }

    void HideAllOption()
    {
        foreach (OfficeDialogueOption op in DialogueOptionlist)
        {
            op.HideOption();
        }
    }

    private void ChooseOption(XmlNode node)
    {
        StartCoroutine(ChattingLoop(node.SelectSingleNode("./Dialogue")));
    }

    /// <summary>
    /// Each non-empty child must read key, full-width colon, then an integer; int.Parse throws on
    /// anything else, and an unknown key is only logged.
    /// </summary>
    private void TalkEnd(XmlNodeList RewardList)
    {
        foreach (XmlNode item in RewardList)
        {
            if (item.InnerText.Length != 0)
            {
                // For example "健康：-5" splits into "健康" and "-5", which leads to HealthLose(5).
                string[] RewardAndNum = Regex.Split(item.InnerText, "：");
                switch (RewardAndNum[0])
                {
                    case "心情":
                        int happiness = int.Parse(RewardAndNum[1]);
                        // Positive values recover; zero and negative values go to the loss method
                        // with the sign flipped, so 0 calls it with 0.
                        if (happiness > 0)
                        {
                            Player.Instance.playerPropertise.HappinessRecover(happiness);
                        }
                        else
                        {
                            Player.Instance.playerPropertise.HappinessLoseInfix(-happiness);
                        }
                        break;
                    case "健康":
                        int health = int.Parse(RewardAndNum[1]);
                        if (health > 0)
                        {
                            
                            Player.Instance.playerPropertise.HealthRecover(health);
                        }
                        else
                        {
                            Player.Instance.playerPropertise.HealthLose(-health);
                        }
                        break;
                    case "好感度":
                        int favorite = int.Parse(RewardAndNum[1]);
                        // The favourite value is passed with its sign, so negative values go
                        // straight to the increase method.
                        ChattingObject.relationshipAndFavorite.FavoriteDegreeIncrease(favorite);
                        break;
                    case "想象力":
                        int imagination = int.Parse(RewardAndNum[1]);
                        Player.Instance.playerPropertise.GainImaginaryAndTalk(imagination);
                        break;
                    case "记忆力":
                        int memory = int.Parse(RewardAndNum[1]);
                        Player.Instance.playerPropertise.GainMenmeryAndTalk(memory);
                        break;
                    case "排位胜率":
                        int winRate = int.Parse(RewardAndNum[1]);
                        InteractiveManager.Instance.WinRateIncrease(winRate);
                        break;
                    case "魅力":
                        int charm = int.Parse(RewardAndNum[1]);
                        Player.Instance.playerPropertise.GainCharmAndTalk(charm);
                        break;
                    case "智商":
                        int wisdom = int.Parse(RewardAndNum[1]);
                        Player.Instance.playerPropertise.GainWisdomAndTalk(wisdom);
                        break;
                    default:
                        Debug.LogError("SomethingWrong" + RewardAndNum[0]);
                        break;
                }

            }
        }
        // Any stacked messages are wrapped in parentheses; with none, an empty part still waits
        // for a click before closing.
        string end = MessageManager.Instance.GetStackMessageStr();
        if (end.Length > 0)
        {
            end = "(" + end + ")";
        }
        StartCoroutine(DoContentAndClose(end));
    }
}
