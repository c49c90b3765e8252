/*
 * Loads a character's dialogue entries from XML and, once per call, may pick one entry to show
 * that day. The constructor reads each ./Dialogue child into an OfficeDialogueContent and files it
 * into a per-type list. GetTodayDialogue then rolls whether to send, asks ConditionJudgment for a
 * type, and draws a random entry from that type's list through GetWeChatMessage. GetWeChatMessage
 * shares UnrepeatDialogueList on the office manager's studentInformation with every other
 * commander, so an entry marked send-once is skipped by all later draws. 班主任 keeps a single flat
 * list instead and adds a named entry to today's WeChat messages.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Keeps all of its entries in DialogueList whatever their type, and sends them by name rather than
/// by random draw.
/// </summary>
class 班主任:OfficeCharacterDialogueCommander {
    protected List<OfficeDialogueContent> DialogueList = new List<OfficeDialogueContent>();

    public 班主任(Character character, XmlNode xmlNode) : base(character, xmlNode) {
        GenerateCharaacterWeChatMessageCommand(xmlNode);
    }

    /// <summary>
    /// Same attribute parsing as the base version, but every entry goes into DialogueList and the
    /// type is only stored on the entry.
    /// </summary>
    public override void GenerateCharaacterWeChatMessageCommand(XmlNode xmlNode) {
        XmlNodeList list = xmlNode.SelectNodes("./Dialogue");
        foreach (XmlNode item in list) {
            XmlElement element = (XmlElement)item;
            string DialogueName = element.GetAttribute("DiaogueName");
            // Enum.Parse throws if the DiaogueType attribute is missing or names no
            // OfficeDialogueType member, which aborts loading of the remaining entries.
            OfficeDialogueType officeDialogueType = (OfficeDialogueType)System.Enum.Parse(typeof(OfficeDialogueType), element.GetAttribute("DiaogueType"));
            bool isOnlySendOnce = false;
            // TryParse leaves isOnlySendOnce false when the attribute is absent or is not "true"
            // or "false" (case-insensitive).
            bool.TryParse(element.GetAttribute("IsOnlySendOnce"), out isOnlySendOnce);
            OfficeDialogueContent officeDialogueContent = new OfficeDialogueContent(item, officeDialogueType, DialogueName, isOnlySendOnce);
            DialogueList.Add(officeDialogueContent);
        }
    }

    /// <summary>
    /// Sends only the first entry whose name matches, and adds nothing if no name matches.
    /// </summary>
    public void SendMessage(string MessageName) {
        foreach (var item in DialogueList) {
            if (item.DialogueName == MessageName) {
                WeChatMessage message = new WeChatMessage(item.Content);
                InteractiveManager.Instance.MessagesToday.Add(message);
                break;
            }
        }
    }
}

/// <summary>
/// Holds one character's dialogue entries, split by OfficeDialogueType into four lists that
/// GetTodayDialogue draws from.
/// </summary>
class OfficeCharacterDialogueCommander
{
    public Character character;
    protected List<OfficeDialogueContent> 打招呼DialogueList = new List<OfficeDialogueContent>();
    protected List<OfficeDialogueContent> 日常DialogueList = new List<OfficeDialogueContent>();
    protected List<OfficeDialogueContent> 紧急事件DialogueList = new List<OfficeDialogueContent>();
    protected List<OfficeDialogueContent> 祝贺升职DialogueList = new List<OfficeDialogueContent>();

    /// <summary>
    /// The virtual parse call runs here, so an override in a subclass fills the subclass's own
    /// lists during base construction.
    /// </summary>
    public OfficeCharacterDialogueCommander( Character character, XmlNode xmlNode)
    {
        this.character = character;
        GenerateCharaacterWeChatMessageCommand(xmlNode);
    }
    //根据开始的XmlNode来读取信息
    public virtual void GenerateCharaacterWeChatMessageCommand(XmlNode xmlNode)
    {
        XmlNodeList list = xmlNode.SelectNodes("./Dialogue");
        foreach (XmlNode item in list)
        {
            XmlElement element = (XmlElement)item;
            string DialogueName = element.GetAttribute("DiaogueName");
            OfficeDialogueType officeDialogueType = (OfficeDialogueType)System.Enum.Parse(typeof(OfficeDialogueType), element.GetAttribute("DiaogueType"));
            bool isOnlySendOnce=false;
            bool.TryParse(element.GetAttribute("IsOnlySendOnce"), out isOnlySendOnce);
            OfficeDialogueContent officeDialogueContent = new OfficeDialogueContent(item, officeDialogueType, DialogueName, isOnlySendOnce);
            // Types without a case fall to default and are dropped, so they can never be drawn.
            switch (officeDialogueType)
            {
                case OfficeDialogueType.打招呼:
                    打招呼DialogueList.Add(officeDialogueContent);
                    break;
                case OfficeDialogueType.日常:
                    日常DialogueList.Add(officeDialogueContent);
                    break;
                case OfficeDialogueType.祝贺升职:
                    祝贺升职DialogueList.Add(officeDialogueContent);
                    break;
                case OfficeDialogueType.紧急事件:
                    紧急事件DialogueList.Add(officeDialogueContent);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Always true on day 1 of the first school year; otherwise Random.value lies in [0,1], so a
    /// SendMessageRate of 0.3 sends on roughly 30% of days and a rate of 1 or more always sends.
    /// </summary>
    protected virtual bool DetermindWeatherSendMessage()
    {
        if (GameManager.Instance.CurrentSchoolYear == SchoolYear.第一学年 && Timer.Instance.GetDay == 1)
        {
            return true;
        }
        if (UnityEngine.Random.value <= character.SendMessageRate)
        {
            Debug.Log("HaveSendMessage");
            return true;
        }
        Debug.Log("DontSendMessage");
        return false;
    }


    /// <summary>
    /// Returns null when no message is sent today, and also when the chosen type's list has no
    /// entry left to draw, because each case breaks out to the final return.
    /// </summary>
    public virtual DisplayDialogueInfo GetTodayDialogue()
    {
        if (DetermindWeatherSendMessage())
        {
            switch (ConditionJudgment())
            {
                case OfficeDialogueType.打招呼:
                    XmlNode greetingMessage = GetWeChatMessage(打招呼DialogueList);
                    if (greetingMessage != null)
                    {
                        return new DisplayDialogueInfo(character.GetCharacterName, OfficeDialogueType.打招呼, greetingMessage);
                    }
                    break;
                case OfficeDialogueType.日常:
                    XmlNode dailyMessage = GetWeChatMessage(日常DialogueList);
                    if (dailyMessage != null)
                    {
                        return new DisplayDialogueInfo(character.GetCharacterName, OfficeDialogueType.日常, dailyMessage);
                    }
                    break;
                case OfficeDialogueType.紧急事件:
                    XmlNode emergencyMessage = GetWeChatMessage(紧急事件DialogueList);
                    if (emergencyMessage != null)
                    {
                        return new DisplayDialogueInfo(character.GetCharacterName, OfficeDialogueType.紧急事件, emergencyMessage);
                    }
                    break;
                case OfficeDialogueType.祝贺升职:
                    XmlNode promotionMessage = GetWeChatMessage(祝贺升职DialogueList);
                    if (promotionMessage != null)
                    {
                        return new DisplayDialogueInfo(character.GetCharacterName, OfficeDialogueType.祝贺升职, promotionMessage);
                    }
                    break;
                default:
                    Debug.LogError("SomethingWrong");
                    break;
            }
          
        }
        return null;
    }

    protected virtual bool TryGetWeChatMEssage(List<OfficeDialogueContent> MessageList)
    {
        if (MessageList.Count > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Collects the positions of entries not yet recorded in UnrepeatDialogueList and picks one
    /// uniformly; an empty list, or one whose entries are all recorded, gives null.
    /// </summary>
    protected virtual XmlNode GetWeChatMessage(List<OfficeDialogueContent> MessageList)
    {
        List<int> availableIndexes = new List<int>();
        int i = 0;
        foreach (OfficeDialogueContent item in MessageList)
        {
            if (!GameManager.Instance.officeManager.studentInformation.UnrepeatDialogueList.Contains(item.DialogueName))
            {
                availableIndexes.Add(i);
            }
            i++;
        }
        if (availableIndexes.Count == 0)
        {
            return null;
        }
        // Random.Range with ints excludes the upper bound, so with availableIndexes {0,2} it
        // yields 0 or 1 and the pick is entry 0 or entry 2.
        int pickedIndex = availableIndexes[Random.Range(0, availableIndexes.Count)];
        OfficeDialogueContent content = MessageList[pickedIndex];
        // Recording the name here is what keeps a send-once entry out of every later draw,
        // including draws by other characters that use the same name.
        if (content.IsOnlySendOnce)
        {
            GameManager.Instance.officeManager.studentInformation.UnrepeatDialogueList.Add(content.DialogueName);
        }
        return content.Content;
    }

    /// <summary>
    /// A pending promotion outranks the first-day greeting; any other day yields 紧急事件.
    /// </summary>
    protected virtual OfficeDialogueType ConditionJudgment()
    {
        int Day = Timer.Instance.GetDay;
        if (GameManager.Instance.officeManager.studentInformation.AfterPromoted)
        {
            return OfficeDialogueType.祝贺升职;
        }
        if(Day == 1 && GameManager.Instance.CurrentSchoolYear.Equals(SchoolYear.第一学年))
        {
            return OfficeDialogueType.打招呼;
        }
        return OfficeDialogueType.紧急事件;
    }

    /// <summary>
    /// Uses the same draw as the daily path, so it also returns null once every 祝贺升职 entry has been
    /// recorded as sent.
    /// </summary>
    public virtual XmlNode GetCongradutionDialogue()
    {
        return GetWeChatMessage(祝贺升职DialogueList);
    }
}
