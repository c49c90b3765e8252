/*
 * Runs one chat screen from XML dialogue nodes. ChattingBeggin looks up the partner from the
 * node's CharacterName attribute and plays its Content through ChattingContent; ChattingLoop does
 * the same after first showing the player's chosen reply. Both then read the Action attribute of
 * WhenContentEnd to offer options, apply rewards, call InteractiveManager according to the
 * Situation attribute, or record a confession, and enable the return button when the talk closes.
 * Played text is appended to CurrentChatting.ChatMessageContent, which ShowAllChattingContent
 * later replays at once.
 */
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;

public class ChattingDirector : MonoBehaviour
{

    [SerializeField]
    Button ReturnButton;
    [SerializeField]
    Character ChattingObject;
    [SerializeField]
    ChattingContent chattingContent;
    [SerializeField]
    WeChatInputArea weChatInputArea;
    [SerializeField]
    Text Header;
    [SerializeField]
    Transform Scroll;
    /// <summary>
    /// Distance moved per frame by the slide coroutines; it must be positive or their loops never
    /// end.
    /// </summary>
    [SerializeField]
    float Speed;
    /// <summary>
    /// Distance of the last SlideUp, reused by DoSlideDown so both move the same number of steps.
    /// </summary>
    float DistanceThisTime;
    /// <summary>
    /// The message whose stored history grows as content plays; Chatting and ChattingLoop rely on
    /// it having been set by ChattingBeggin.
    /// </summary>
    public WeChatMessage CurrentChatting;


    public void SetReturnButtonActive(bool Active)
    {
        // Toggles the Button component, so the button stays visible but doesn't respond while
        // disabled.
        ReturnButton.enabled = Active;
    }
    /// <summary>
    /// Rebuilds the saved conversation at once without running any WhenContentEnd action.
    /// </summary>
    public void ShowAllChattingContent(WeChatMessage weChatMessage)
    {
        CurrentChatting = weChatMessage;
        ChattingObject = CharacterManager.Instance.GetCharacter(((XmlElement)weChatMessage.ChattingXmlText).GetAttribute("CharacterName"));
        Header.text = ChattingObject.GetCharacterName;

        chattingContent.DoContentImmediate(weChatMessage.ChatMessageContent, ChattingObject.GetCharacterName);
    }
    public void ChattingBeggin(WeChatMessage weChatMessage)
    {
        CurrentChatting = weChatMessage;
        ChattingObject = CharacterManager.Instance.GetCharacter(((XmlElement)weChatMessage.ChattingXmlText).GetAttribute("CharacterName"));
        Header.text = ChattingObject.GetCharacterName;
        StartCoroutine(Chatting(weChatMessage.ChattingXmlText));
    }
    IEnumerator Chatting(XmlNode xmlNode)
    {
        string content = xmlNode.SelectSingleNode("./Content").InnerText;
        // The first block is appended without a separator and later blocks in ChattingLoop with
        // "；", so the stored history splits into the same segments when it is replayed.
        CurrentChatting.ChatMessageContent += content;
        // The end action is read only after every message has been shown.
        yield return StartCoroutine(chattingContent.DoContent(content, ChattingObject.GetCharacterName));

        string ActionWhenContentEnd = ((XmlElement)xmlNode.SelectSingleNode("./WhenContentEnd")).GetAttribute("Action");
        switch (ActionWhenContentEnd)
        {
            case "Options":
                XmlNodeList Options = xmlNode.SelectSingleNode("./WhenContentEnd").SelectNodes("./Option");
                // The talk stays open on this branch: the return button isn't enabled here.
                weChatInputArea.SetOption(Options);
                break;
            case "TalkEnd":
                XmlNodeList RewardList = xmlNode.SelectSingleNode("./WhenContentEnd").ChildNodes;
                TalkEnd(RewardList);
                break;
            case "EndAndTalk":
                // Situation values other than "每日" and "假期" only enable the return button.
                string Situation= ((XmlElement)xmlNode.SelectSingleNode("./WhenContentEnd")).GetAttribute("Situation");
                SetReturnButtonActive(true);
                if (Situation=="每日")
                {
                    InteractiveManager.Instance.SayTodayDataFeelling();
                }
                else if(Situation=="假期")
                {
                    InteractiveManager.Instance.SayVocationDataFeelling();
                }
                 
                break;
            case "BecomeLover":
                CharacterManager.Instance.ConfessionWith(ChattingObject);
                SetReturnButtonActive(true);
                DialogueManager.Instance.CheckBecomeFriend();
                break;
            default:
                Debug.LogError("SomethingWrong");
                break;
        }



    }


    /// <summary>
    /// Only the character's content is added to ChatMessageContent; the reply shown first isn't
    /// stored in it.
    /// </summary>
    public IEnumerator ChattingLoop(string playerRespone, XmlNode xmlNode)
    {

        yield return StartCoroutine(chattingContent.DoPlayerSentence(playerRespone));
        string content = xmlNode.SelectSingleNode("./Content").InnerText;
        CurrentChatting.ChatMessageContent += "；" + content;
        yield return StartCoroutine(chattingContent.DoContent(content, ChattingObject.GetCharacterName));
        string ActionWhenContentEnd = ((XmlElement)xmlNode.SelectSingleNode("./WhenContentEnd")).GetAttribute("Action");
        switch (ActionWhenContentEnd)
        {
            case "Options":
                XmlNodeList Options = xmlNode.SelectSingleNode("./WhenContentEnd").SelectNodes("./Option");
                weChatInputArea.SetOption(Options);
                break;
            case "TalkEnd":
                XmlNodeList RewardList = xmlNode.SelectSingleNode("./WhenContentEnd").ChildNodes;
                TalkEnd(RewardList);
                break;
            case "EndAndTalk":
                string Situation = ((XmlElement)xmlNode.SelectSingleNode("./WhenContentEnd")).GetAttribute("Situation");
                SetReturnButtonActive(true);
                if (Situation == "每日")
                {
                    InteractiveManager.Instance.SayTodayDataFeelling();
                }
                else if (Situation == "假期")
                {
                    InteractiveManager.Instance.SayVocationDataFeelling();
                }
                break;
            case "BecomeLover":
                CharacterManager.Instance.ConfessionWith(ChattingObject);
                SetReturnButtonActive(true);
                DialogueManager.Instance.CheckBecomeFriend();
                break;
            default:
                Debug.LogError("SomethingWrong");
                break;
        }


    }
    public void SlideUp(float Distance)
    {
        StartCoroutine(DoSlideUp(Distance));
    }
    public void SlideDown()
    {
        StartCoroutine(DoSlideDown());
    }
    /// <summary>
    /// Moves by Speed each frame until the running total reaches Distance, so it can overshoot:
    /// Distance 100 with Speed 30 takes four frames and moves 120. The step is per frame, not
    /// scaled by time.
    /// </summary>
    public IEnumerator DoSlideUp(float Distance)
    {
        DistanceThisTime = Distance;
        float XDelta = 0;
        while (XDelta < Distance)
        {
            Scroll.localPosition += Vector3.up * Speed;
            weChatInputArea.transform.localPosition += Vector3.up * Speed;
            XDelta += Speed;
            yield return null;
        }
    }
    /// <summary>
    /// Uses the same bound and step as the last DoSlideUp, so it runs the same number of frames and
    /// returns both objects to where they started, provided Speed hasn't changed in between.
    /// </summary>
    public IEnumerator DoSlideDown()
    {
        float XDelta = 0;
        while (XDelta < DistanceThisTime)
        {
            Scroll.localPosition += Vector3.down * Speed;
            weChatInputArea.transform.localPosition += Vector3.down * Speed;
            XDelta += Speed;
            yield return null;
        }
    }


    /// <summary>
    /// Each non-empty node must read name, "：", then an integer; without the "：" content[1] is out
    /// of range, and a non-integer makes int.Parse throw.
    /// </summary>
    private void TalkEnd(XmlNodeList RewardList)
    {
        foreach (XmlNode node in RewardList)
        {
            // Skips nodes with no text, such as empty elements.
            if (node.InnerText.Length > 0)
            {
                string[] content = Regex.Split(node.InnerText, "：");
                switch (content[0])
                {
                    case "心情":
                        int happiness = int.Parse(content[1]);
                        // Zero goes to the loss branch with an amount of 0; a value of -5 calls
                        // HappinessLoseInfix(5).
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
                        int health = int.Parse(content[1]);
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
                        int favorite = int.Parse(content[1]);
                        // The favorability change is passed signed, unlike happiness and health,
                        // which are split by sign.
                        ChattingObject.relationshipAndFavorite.FavoriteDegreeIncrease(favorite);
                        break;
                    case "想象力":
                        int imagination = int.Parse(content[1]);
                        Player.Instance.playerPropertise.GainImaginaryAndTalk(imagination);
                        break;
                    case "记忆力":
                        int memory = int.Parse(content[1]);
                        Player.Instance.playerPropertise.GainMenmeryAndTalk(memory);
                        break;
                    case "排位胜率":
                        int winRate = int.Parse(content[1]);
                        InteractiveManager.Instance.WinRateIncrease(winRate);
                        break;
                    case "魅力":
                        int charm = int.Parse(content[1]);
                        Player.Instance.playerPropertise.GainCharmAndTalk(charm);
                        break;
                    case "智商":
                        int wisdom = int.Parse(content[1]);
                        Player.Instance.playerPropertise.GainWisdomAndTalk(wisdom);
                        break;
                    default:
                        Debug.LogError("SomethingWrong" + content[0]);
                        break;
                }
            }


        }

        // Runs after every reward has been applied; friend status is checked and the return button
        // enabled only then.
        chattingContent. ShowRewardContent();
        DialogueManager.Instance.CheckBecomeFriend();
        SetReturnButtonActive(true);
    }
    public void Clear()
    {
        // Only the message view is cleared; CurrentChatting and its stored history are left as
        // they are.
        chattingContent.Clear();

    }
}
