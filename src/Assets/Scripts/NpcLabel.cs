/*
 * Holds inspector-edited options for characters, items and empty spots, and shows a talk icon
 * while something is inside this object's 2D trigger. OptionInfo is serializable data for one
 * option: its label, costs, up to two property or skill conditions with minimum values, an event
 * name and a favour requirement for another character. On click, NpcLabel sends its whole
 * OptionInfoList to DialogueManager, choosing the call by npcLabelType. Context-menu entries
 * append or drop options and keep OptionOrder matched to OptionCount.
 */
using UnityEngine;
using System.Collections.Generic;

//在Npc和Item上挂的贴片
[System.Serializable]
public class OptionInfo
{
    //先决条件
    //物体类型
    public NpcLabelType InfoType; ///物体类型

    public string CharacterOrItemName; ///物品名

    //可读性
    public int OptionOrder; ///选择项号码      用于在编辑器方便识别选了哪个Option

    //选项信息
    public string OptionName; ///选择项按钮的名称

    public string ActivityName;///进行官方活动的名字

    public string EffectText;
    //花销
    public int ActionPointComsume; ///消耗行动力

    public int MoneySpend; ///花费金钱

    public int PatienceSpend;///花费耐心值

    public OptionConditionType optionConditionType;

    public PlayerPropertiseName PropertiseOne;

    public SkillType SkillOneName;

    public int propertiseOneMinValue;
           
    public SkillType SkillTwoName;

    public PlayerPropertiseName PropertiseTwo;

    public int propertiseTwoMinValue;

    //事件名
    public string EventName;

    //与NPC
    public string OtherCharacterName;

    public int MinFavorateDegree;
}

public class NpcLabel : MonoBehaviour {
    
    /// <summary>
    /// Mirrors TalkingIcon's visibility, so callers can tell whether the player is in range.
    /// </summary>
    protected bool IsActive;

    public NpcLabelType npcLabelType;

    public GameObject TalkingIcon;

    public string CharacterName;
 
    public string GreetingWay;

    public string ItemName;

    public int OptionCount;

    public List<OptionInfo> OptionInfoList = new List<OptionInfo>();

    public bool GetIsActive { get { return IsActive; } }
    // Use this for initialization
    void Start () {
        // Starts inactive until a trigger enter arrives.
        IsActive = false;
	}
    /// <summary>
    /// Reacts to any collider, with no tag or layer filter.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        LabelActive(true);
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        LabelActive(false);
    }
    protected void LabelActive(bool trueOrFalse)
    {
        if(trueOrFalse)
        {
            TalkingIcon.gameObject.SetActive(true);
            IsActive = true;
        }
        else
        {
            TalkingIcon.gameObject.SetActive(false);
            IsActive = false;
        }
    }

    /// <summary>
    /// Three separate checks on an enum, so at most one branch runs; any other label type does
    /// nothing. Subclasses may override.
    /// </summary>
    public virtual void IsClick()
    {
        if (npcLabelType.Equals(NpcLabelType.Character))
        {
            Greeting();
        }

        if(npcLabelType.Equals(NpcLabelType.Item))
        {
            OpenItem();
        }

        if(npcLabelType.Equals(NpcLabelType.Nobody))
        {
            TalkToNobody();
        }
    }

    [ContextMenu("AddOption")]
    void AddOption()
    {
        OptionInfo op = new OptionInfo();
        // Numbers options from 1: with OptionCount at 2, the new option gets order 3 and the count
        // becomes 3.
        OptionCount++;
        op.OptionOrder = OptionCount;
        OptionInfoList.Add(op);
    }

    [ContextMenu("RemoveOption")]
    void RemoveOption()
    {
        OptionInfo Target = null;
        foreach(OptionInfo i in OptionInfoList)
        {
            if(i.OptionOrder == OptionCount)
            {
                Target = i;
                break;
            }
        }
        // If no option has the current count as its order, Target stays null, the list is
        // unchanged, and OptionCount is still decremented.
        OptionInfoList.Remove(Target);
        OptionCount--;   
    }

    public void OpenItem()
    {
        DialogueManager.Instance.InteratctiveWithItem(ItemName, OptionInfoList);
    }

    public void TalkToNobody()
    {
        // Like OpenItem, this uses ItemName as the identifier, not CharacterName.
        DialogueManager.Instance.TalkToNobody(ItemName, OptionInfoList);
    }

    public void Greeting()
    {
        // Looks the character up by CharacterName, so that name must match one known to
        // CharacterManager.
        Character speaker = CharacterManager.Instance.GetCharacter(CharacterName);
        DialogueManager.Instance.TalkWithCharacter(speaker, OptionInfoList);
    }
}
