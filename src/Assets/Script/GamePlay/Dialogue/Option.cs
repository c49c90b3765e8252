/*
 * Drives one option button in the dialogue option list. SetOption binds an OptionInfo, shows the
 * option and decides from its condition type whether the player's stats unlock it, and
 * UpdateOption repeats that decision later against current stats. ActiveOption turns the result
 * into the sprite, labels and cost displays. OnClick hands a choice to CharacterManager when
 * TryDoActivity allows it. Enabling the button is left to OptionBox through SetOptionInteractive,
 * while a locked option disables its own button.
 */
using UnityEngine;
using UnityEngine.UI;
using MyTool;
using UnityEngine.Events;

public class Option : MonoBehaviour
{
    [SerializeField]
    private Text OptionNameText;
    [SerializeField]
    private Text OptionEffectText;

    [SerializeField]
    private Sprite Locked;
    [SerializeField]
    private Sprite Active;

    [SerializeField]
    private Text OptionConditionText;

    [SerializeField]
    private Image MoneySpend;

    [SerializeField]
    private Text OptionConsume;

    private Image image;
    private Button btn;
    private OptionInfo info;

    /// <summary>
    /// Set by ActiveOption; OptionBox toggles buttons only for options where this is true.
    /// </summary>
    [HideInInspector]
    public bool IsActive=false;

    private void Awake()
    {
        image = GetComponent<Image>();
        // Adds the Button at runtime and wires it to OnClick; the Image read above must be on this
        // same object.
        btn = gameObject.AddComponent<Button>();
        btn.onClick.AddListener(OnClick);
    }

    public void SetOption(OptionInfo info)
    {
        // Activating first also lets Awake run for a slot that has never been active, so image and
        // btn exist before ActiveOption uses them.
        gameObject.SetActive(true);
        // info must be assigned before the checks, since CheckProperty and ActiveOption both read
        // it.
        this.info = info;
        OptionNameText.text = info.OptionName;

        switch (info.optionConditionType)
        {
            case OptionConditionType.NoCondition:
                ActiveOption(true);
                break;
            case OptionConditionType.OnePropertise:
                // Example: Charm 6 with propertiseOneMinValue 5 unlocks; Charm 5 does not, because
                // CheckProperty compares with strict greater-than.
                if (CheckProperty(info.PropertiseOne, info.propertiseOneMinValue))
                {
                    ActiveOption(true);
                }
                else
                {
                    ActiveOption(false);
                }
                break;
            case OptionConditionType.TwoPropertise:
                if (CheckProperty(info.PropertiseOne, info.propertiseOneMinValue) && CheckProperty(info.PropertiseTwo, info.propertiseTwoMinValue))
                {
                    ActiveOption(true);
                }
                else
                {
                    ActiveOption(false);
                }
                break;
            default:
                // Any other condition type, such as SpecialEvent or OtherCharacterRelationShip, is
                // shown locked with its generic hint.
                ActiveOption(false);
                Debug.LogError("NoFinishYet");
                break;
        }
    }

    //每天刷新用
    public void UpdateOption()
    {
        // Called by OptionBox before showing. Unlike SetOption, it neither reactivates the object
        // nor reassigns info, and its default case only logs, keeping the previous lock state.
        switch (info.optionConditionType)
        {
            case OptionConditionType.NoCondition:
                ActiveOption(true);
                break;
            case OptionConditionType.OnePropertise:
                if (CheckProperty(info.PropertiseOne, info.propertiseOneMinValue))
                {
                    ActiveOption(true);
                }
                else
                {
                    ActiveOption(false);
                }
                break;
            case OptionConditionType.TwoPropertise:

                if (CheckProperty(info.PropertiseOne, info.propertiseOneMinValue) && CheckProperty(info.PropertiseTwo, info.propertiseTwoMinValue))
                {
                    ActiveOption(true);
                }
                else
                {
                    ActiveOption(false);
                }
                break;
            default:
                Debug.LogError("NoFinishYet");
                break;
        }
    }

    /// <summary>
    /// Unlocking does not re-enable the button: a previously locked option stays non-interactable
    /// until SetOptionInteractive(true), which OptionBox calls for active options once the box has
    /// slid in.
    /// </summary>
    private void ActiveOption(bool trueorfalse)
    {
        IsActive = trueorfalse;
        if (trueorfalse)
        {
            image.sprite = Active;
            OptionNameText.gameObject.SetActive(true);
            OptionConditionText.gameObject.SetActive(false);
            // Cost labels appear only for positive values; a zero or negative cost hides them.
            if (info.MoneySpend>0)
            {
                MoneySpend.gameObject.SetActive(true);
                // The amount is written to the first Text found under the MoneySpend image.
                MoneySpend.GetComponentInChildren<Text>().text = info.MoneySpend.ToString();
            }
            else
            {
                MoneySpend.gameObject.SetActive(false);
            }
            if (info.ActionPointComsume>0)
            {
                OptionConsume.gameObject.SetActive(true);
                OptionConsume.GetComponent<Text>().text = "行动力消耗：" + info.ActionPointComsume.ToString();
            }
            else
            {
                OptionConsume.gameObject.SetActive(false);
            }
            
        }
        else
        {
            image.sprite = Locked;
            btn.interactable = false;
            OptionNameText.gameObject.SetActive(false);
            OptionConditionText.gameObject.SetActive(true);
            MoneySpend.gameObject.SetActive(false);
            OptionConsume.gameObject.SetActive(false);
            // Builds the unlock hint; for example, Charm with a minimum of 5 gives "魅力>5解锁".
            // Skills uses SkillOneName because the translation below has no entry for it, and
            // condition types not listed leave the hint text unchanged.
            switch (info.optionConditionType)
            {
                case OptionConditionType.OnePropertise:
                    if (info.PropertiseOne.Equals(PlayerPropertiseName.Skills))
                    {
                        OptionConditionText.text = info.SkillOneName.ToString() + ">" + info.propertiseOneMinValue.ToString() + "解锁";
                    }
                    else
                    {
                        OptionConditionText.text = TranslatePropertiseNameToChinese(info.PropertiseOne) + ">" + info.propertiseOneMinValue.ToString() + "解锁";
                    }
                    break;
                case OptionConditionType.TwoPropertise:
                    OptionConditionText.text = TranslatePropertiseNameToChinese(info.PropertiseOne) + ">" + info.propertiseOneMinValue.ToString() + "且" + TranslatePropertiseNameToChinese(info.PropertiseTwo) + ">" + info.propertiseTwoMinValue.ToString() + "解锁";
                    break;
                case OptionConditionType.SpecialEvent:
                    OptionConditionText.text = "特殊事件解锁";
                    break;
                case OptionConditionType.OtherCharacterRelationShip:
                    OptionConditionText.text = "人物关系解锁";
                    break;
            }
        }
    }

    /// <summary>
    /// Uses strict greater-than, so reaching exactly MinValue is not enough. Skills reads the code
    /// skill value, and CharacterRelationship reads the favorite degree of the character named in
    /// info. It returns false with an error log when CharacterManager has no such character, and
    /// false for any other name.
    /// </summary>
    private bool CheckProperty(PlayerPropertiseName ppn, int MinValue)
    {
        switch (ppn)
        {
            case PlayerPropertiseName.Charm:
                return Player.Instance.playerPropertise.GetCharm > MinValue;
            case PlayerPropertiseName.WillPower:
                return Player.Instance.playerPropertise.GetWillPower > MinValue;
            case PlayerPropertiseName.Lucky:
                return Player.Instance.playerPropertise.GetLucky > MinValue;
            case PlayerPropertiseName.Wisdom:
                return Player.Instance.playerPropertise.GetWisdom > MinValue;
            case PlayerPropertiseName.Skills:
                return Player.Instance.playerPropertise.GetCodeSkill > MinValue;
            case PlayerPropertiseName.CharacterRelationship:
                if (CharacterManager.Instance.GetCharacter(info.CharacterOrItemName) != null)
                {
                    return CharacterManager.Instance.GetCharacter(info.CharacterOrItemName).relationshipAndFavorite.GetFavoriteDegree > MinValue;
                }
                else
                {
                    Debug.LogError("SomeThingWrong");
                    return false;
                }
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns an empty string for names without an entry, including Skills.
    /// </summary>
    private string TranslatePropertiseNameToChinese(PlayerPropertiseName ppn)
    {
        switch (ppn)
        {
            case PlayerPropertiseName.Charm:
                return "魅力";
            case PlayerPropertiseName.Lucky:
                return "幸运";
            case PlayerPropertiseName.WillPower:
                return "意志力";
            case PlayerPropertiseName.Wisdom:
                return "智商";
            case PlayerPropertiseName.CharacterRelationship:
                return "好感度";
            default:
                return string.Empty;
        }
    }

    public void OnClick()
    {
        // The && skips TryDoActivity when the type does not match, so TryDoActivity is called at
        // most once per click; info types other than Character and Item do nothing.
        if (info.InfoType.Equals(NpcLabelType.Character)&&CharacterManager.Instance.TryDoActivity(info))
        {
            CharacterManager.Instance.DoActivity(info.ActivityName, info);
        }
        if (info.InfoType.Equals(NpcLabelType.Item) && CharacterManager.Instance.TryDoActivity(info))
        {
            CharacterManager.Instance.DoItemActivity(info.ActivityName, info);
        }
    }

    public void SetOptionInteractive(bool TrueOrfalse)
    {
        if (TrueOrfalse)
        {
            btn.interactable = true;
        }
        else
        {
            btn.interactable = false;
        }
    }
}
