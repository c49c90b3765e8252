/*
 * Holds one contact's WeChat messages, read from XML, and may send one per day through
 * InteractiveManager. In Feifei's world a qualifying contact sends a confession; otherwise a daily
 * message goes out with the contact's send rate. Messages marked send-once are recorded by first
 * sentence in InteractiveManager's received list, which later picks skip. SetCharacter must run
 * before DayPass.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//每个联系人的微信消息发送机制
public class CharacterWeChatMessageCommand
{
    public Character character;
    protected List<WechatMessageAndType> MessageList = new List<WechatMessageAndType>();

    public void SetCharacter(Character character)
    {
        this.character = character;
    }

    //根据开始的XmlNode来读取信息
    public virtual void GenerateCharaacterWeChatMessageCommand(XmlNode xmlNode)
    {
        if (xmlNode == null)
        {
            return;
        }
        foreach (XmlNode item in xmlNode.SelectNodes("./Dialogue"))
        {
            XmlElement element = (XmlElement)item;
            // The attribute is read as "DiaogueType". A value that is missing or not a
            // DialogueType member makes Enum.Parse throw.
            DialogueType dialogueType = (DialogueType)System.Enum.Parse(typeof(DialogueType), element.GetAttribute("DiaogueType"));
            bool isOnlySendOnce = false;
            // A missing or unparsable value leaves the flag false.
            bool.TryParse(element.GetAttribute("IsOnlySendOnce"), out isOnlySendOnce);
            MessageList.Add(new WechatMessageAndType(item, dialogueType, isOnlySendOnce));
        }
    }

    public virtual void DayPass()
    {
        //菲菲的世界里，吸引力足够时由男生来告白
        if (GameManager.Instance.WhosWorld == MainCharacterName.Feifei && CharacterManager.Instance.IsSingle && character.GetConfessionWorkable
            && character.relationshipAndFavorite.GetFavoriteDegree >= 75 && Player.Instance.playerPropertise.GetDisplayCharm > character.GetConfessionCharmRequire)
        {
            InteractiveManager.Instance.SendWeChatMessage(GetComfessionMessage());
        }
        else if (Random.value <= character.SendMessageRate)
        {
            InteractiveManager.Instance.SendWeChatMessage(GetWeChatMessage(DialogueType.日常));
        }
    }

    public XmlNode GetComfessionMessage()
    {
        return GetWeChatMessage(DialogueType.表白);
    }

    protected XmlNode GetWeChatMessage(DialogueType dialogueType)
    {
        List<string> received = InteractiveManager.Instance.ReceivedMessagesFirstSentence;
        List<WechatMessageAndType> candidates = MessageList.FindAll(m => m.dialogueType == dialogueType && !received.Contains(m.FirstSentece));
        // All messages of that type are used up, and null is passed on to SendWeChatMessage.
        if (candidates.Count == 0)
        {
            return null;
        }
        WechatMessageAndType message = candidates[Random.Range(0, candidates.Count)];
        if (message.IsOnlySendOnce)
        {
            received.Add(message.FirstSentece);
        }
        return message.message;
    }
}
