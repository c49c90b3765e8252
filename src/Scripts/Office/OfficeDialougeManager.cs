using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Owns the head teacher's commander and the other characters' commanders, and queues each day's
/// office dialogues.
/// </summary>
class OfficeDialougeManager
{
    private StudentInformation studentInformation;
    private OfficeManager officeManager;
    private 班主任 班主任Dialogue;
    private List<OfficeCharacterDialogueCommander> CharacterDialogueCommanderList= new List<OfficeCharacterDialogueCommander>();


    public OfficeDialougeManager( StudentInformation studentInformation, OfficeManager officeManager)
    {
        // The head teacher goes through the name-based 班主任 commander, not the daily random list.
        班主任Dialogue = new 班主任(CharacterManager.Instance.GetCharacter("班主任"), LoadNode(CharacterManager.Instance.GetCharacter("班主任")));
        this.officeManager = officeManager;
        OfficeCharacterDialogueCommander AChengOfficeCharacterDialogueCommander = new OfficeCharacterDialogueCommander(CharacterManager.Instance.GetCharacter("阿成"), LoadNode(CharacterManager.Instance.GetCharacter("阿成")));
        CharacterDialogueCommanderList.Add(AChengOfficeCharacterDialogueCommander);
        OfficeCharacterDialogueCommander XiaoWeiOfficeCharacterDialogueCommander = new OfficeCharacterDialogueCommander(CharacterManager.Instance.GetCharacter("小伟"), LoadNode(CharacterManager.Instance.GetCharacter("小伟")));
        CharacterDialogueCommanderList.Add(XiaoWeiOfficeCharacterDialogueCommander);
        this.studentInformation = studentInformation;

        if(GameManager.Instance.CurrentSchoolYear==SchoolYear.第一学年&&Timer.Instance.GetDay == 1)
        {
            // The first-day message to the head teacher does not depend on studentInformation,
            // which is assigned just above.
            班主任Dialogue.SendMessage("刚开学");
        }
    }

    public void 初始化()
    {
        foreach (var item in CharacterDialogueCommanderList)
        {
            DisplayDialogueInfo dialogueInfo = item.GetTodayDialogue();
            if(dialogueInfo!=null)
            {
                studentInformation.TodayDialogueList.Add(dialogueInfo);
                Debug.Log("AddOfficeDialogue");
            }

        }
    }


    /// <summary>
    /// The settings XML is loaded again on each call. The first Character element anywhere in the
    /// document whose Name matches is used. A null result makes the commander constructor throw on
    /// SelectNodes.
    /// </summary>
    private XmlNode LoadNode(Character cha)
    {
        XmlDocument xmlDocument = InteractiveManager.Instance.LoadXml("OfficeDialugesSetting");
        XmlNodeList nodelist = xmlDocument.SelectNodes("descendant::Character");
        foreach (XmlNode item in nodelist)
        {
            if (((XmlElement)item).GetAttribute("Name") == cha.GetCharacterName)
            {
                return item;
            }
        }
        Debug.LogError("SomethingWrong");
        return null;
    }

    //更新信息
    public void DayGone()
    {
        foreach (var item in CharacterDialogueCommanderList)
        {
            DisplayDialogueInfo dialogueInfo = item.GetTodayDialogue();
            if (dialogueInfo != null)
            {
                studentInformation.TodayDialogueList.Add(dialogueInfo);
                Debug.Log("AddOfficeDialogue");
            }
                
        }
        Send班主任Message();
    }

    /// <summary>
    /// Priority runs from promotion (split on whether the rank is 会长), to an urgent task today, to
    /// an urgent task left unfinished yesterday. If none applies, nothing is sent. Each name must
    /// match a DiaogueName in the head teacher's XML.
    /// </summary>
    public void Send班主任Message()
    {
        if (studentInformation.AfterPromoted)
        {
            if(!studentInformation.UnionClass.Equals(StudentUnionClass.会长))
            {
                if (studentInformation.TodayHasURgent)
                {
                    班主任Dialogue.SendMessage("晋升后紧急事件");
                }
                else
                {
                    班主任Dialogue.SendMessage("普通升职");
                }
            }
            else
            {
                if (studentInformation.TodayHasURgent)
                {
                    班主任Dialogue.SendMessage("升职学生会长后紧急事件");
                }
                else
                {
                    班主任Dialogue.SendMessage("升职学生会长");
                }
            }
            return;
        }
        if(studentInformation.TodayHasURgent)
        {
            if(studentInformation.YestodayUrgentNoFinish)
            {
                班主任Dialogue.SendMessage("未完成紧急事件后有紧急事件");
            }
            else
            {
                班主任Dialogue.SendMessage("平时有紧急事件");
            }
            return;
        }
        if(studentInformation.YestodayUrgentNoFinish)
        {
            班主任Dialogue.SendMessage("普通未完成紧急事件");
        }
    }
}
