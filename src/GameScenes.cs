/*
 * Describes a place in the game world and decides which of its NPC labels are visible. Each
 * LabelDisplayInfo entry, edited in the Inspector, groups label objects under one display rule.
 * SetAndShowThisPlace sets the main camera for the place and then re-evaluates every rule: it
 * hides all of an entry's labels first and turns them on only if the rule passes. Random rolls are
 * cached per day in GlobalMemery, event checks go through EventManager and character checks go
 * through CharacterManager.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LabelDisplayInfo
{
    public int LabelNum;//第几个label
    public LabelDisplayType labelDisplayType;
    /// <summary>
    /// Random labels show only when the roll (0 to 9) is strictly greater than this. A rate of 0
    /// shows on 9 of 10 rolls, and 9 or more never shows.
    /// </summary>
    public int RandomRate;//随机的时候的频率
    public bool AbsentWhenEventHappen;//当某一个事件发生时消失
    public string AbsentEventName;
    public bool AppearWhenEventHappen;//发生某事件时出现
    public string AppearEventName;//可以有多个触发事件，用逗号隔开
    public string CharacterName;
    public int AppearYear;
    /// <summary>
    /// The Random rule indexes the first object here and keys its cached roll by that object's
    /// name. Random entries therefore need at least one label and distinct first-label names.
    /// </summary>
    public List<GameObject> NpcLabel = new List<GameObject>();
}
 
public class GameScenes : MonoBehaviour
{
    public string PlaceName;
    public List<LabelDisplayInfo> LabelDisplayInfoList = new List<LabelDisplayInfo>();
    public PlaceOpenType placeOpenType;
    public int PlaceOpenTime;
    public int PlaceCloseTime;
    public bool IsCameraFix;
    public float CameraMaxX;
    public float CameraMinX;
    public bool IsDayNightChange;
    /// <summary>
    /// Inspector input for RemoveLabel: the LabelNum of the entry to delete.
    /// </summary>
    public int DeleteNum;
    [ContextMenu("AddLabel")]
    private void AddLabel()
    {
       LabelDisplayInfo Info = new LabelDisplayInfo();
        // Numbers are 1-based and follow list order, so a new entry gets Count + 1.
        Info.LabelNum = LabelDisplayInfoList.Count + 1;
        LabelDisplayInfoList.Add(Info);
    }

    [ContextMenu("RemoveLabel")]
    private void RemoveLabelByDeleteNum()
    {
        foreach (var item in LabelDisplayInfoList)
        {
            if(item.LabelNum==DeleteNum)
            {
                // Leaving the loop right after removing means the enumeration does not continue
                // over a list that has just changed, which would throw.
                LabelDisplayInfoList.Remove(item);
                break;
            }
        }
        // Renumbers the rest so the numbers stay 1..Count; deleting 2 of 4 turns 3 and 4 into 2
        // and 3. If no entry matches, only the renumbering happens.
        RearrangeInfoList();
    }

    private void RearrangeInfoList()
    {
        int i = 1;
        foreach (var item in LabelDisplayInfoList)
        {
            item.LabelNum = i;
            i++;
        }
    }

    //场景需要设置摄像机，并且，切换
    public void SetAndShowThisPlace()
    {
        Camera.main.GetComponent<CameraMove>().SetCameraByPlace(IsCameraFix, CameraMaxX, CameraMinX);
        SetPlaceLabel();
    }

    void SetPlaceWhenTimeChange()
    {
        {
            SetPlaceLabel();
        }
    }

    void SetPlaceLabel()
    {
        foreach (var item in LabelDisplayInfoList)
        {
            // Every entry starts hidden, so each case only has to turn labels on.
            foreach (var info in item.NpcLabel)
            {
                info.SetActive(false);
            }
            switch (item.labelDisplayType)
            {
                case LabelDisplayType.Always:
                    foreach (var info in item.NpcLabel)
                    {
                        info.SetActive(true);
                    }
                    break;
                case LabelDisplayType.Random:
                    // A roll is kept per first-label name until GlobalMemery clears the list at
                    // day change or game start. Revisiting a place on the same day therefore gives
                    // the same result.
                    if (GlobalMemery.PlaceRandomValueList.ContainsKey(item.NpcLabel[0].name))
                    {
                       int value= GlobalMemery.PlaceRandomValueList[item.NpcLabel[0].name];
                        if (item.RandomRate < value)
                        {
                            foreach (var info in item.NpcLabel)
                            {
                                info.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        // Integer Random.Range excludes the upper bound, so this yields 0 to 9.
                        // With RandomRate 6, rolls 7, 8 and 9 show the labels, 3 chances in 10.
                        int randomValue = Random.Range(0, 10);
                        if (item.RandomRate < randomValue)
                        {
                            foreach (var info in item.NpcLabel)
                            {
                                info.SetActive(true);
                            }
                        }
                        GlobalMemery.PlaceRandomValueList.Add(item.NpcLabel[0].name, randomValue);
                    }
                    break;
                case LabelDisplayType.Event:
                    // Absent takes precedence: when both flags are set, the appear setting is not
                    // consulted.
                    if (item.AbsentWhenEventHappen)
                    {
                        if (!CheckPlaceEvent(item.AbsentEventName))
                        {
                            foreach (var info in item.NpcLabel)
                            {
                                info.SetActive(true);
                            }

                        }
                    }
                    else if (item.AppearWhenEventHappen)
                    {
                        if (CheckPlaceEvent(item.AppearEventName))
                        {
                            foreach (var info in item.NpcLabel)
                            {
                                info.SetActive(true);
                            }
                        }
                    }
                    break;
                case LabelDisplayType.Character:
                    // Labels show only when the character appears today and its current place has
                    // the same PlaceName as this one. The false branches repeat the hiding already
                    // done above.
                    Character cha = CharacterManager.Instance.GetCharacter(item.CharacterName);
                    if (cha.CharacterMainPlace.IsAppearToday)
                    {
                        if (cha.CharacterMainPlace.CurrentAppearPlace.PlaceName == this.PlaceName)
                        {
                            foreach (var info in item.NpcLabel)
                            {
                                info.SetActive(true);
                            }
                        }
                        else
                        {
                            foreach (var info in item.NpcLabel)
                            {
                                info.SetActive(false);
                            }

                        }
                    }
                    else
                    {
                        foreach (var info in item.NpcLabel)
                        {
                            info.SetActive(false);
                        }

                    }
                    break;
                case LabelDisplayType.Year:
                    // Works like the Character rule, but only from AppearYear on, compared against
                    // the integer value of the current school year.
                    if ((int)GameManager.Instance.CurrentSchoolYear >=item.AppearYear)
                    {
                        Character chara = CharacterManager.Instance.GetCharacter(item.CharacterName);
                        if (chara.CharacterMainPlace.IsAppearToday)
                        {
                            if (chara.CharacterMainPlace.CurrentAppearPlace.PlaceName == this.PlaceName)
                            {
                                foreach (var info in item.NpcLabel)
                                {
                                    info.SetActive(true);
                                }
                            }
                            else
                            {
                                foreach (var info in item.NpcLabel)
                                {
                                    info.SetActive(false);
                                }

                            }
                        }
                        else
                        {
                            foreach (var info in item.NpcLabel)
                            {
                                info.SetActive(false);
                            }

                        }
                    }
                    else
                    {
                        foreach (var info in item.NpcLabel)
                        {
                            info.SetActive(false);
                        }

                    }
                    break;
            }
        }
    }

    bool CheckPlaceEvent(string EventStr)
    {
        // Names are split on the full-width comma, as the note on AppearEventName says; an ASCII
        // comma would not split them. The method returns true as soon as any listed name equals an
        // event currently active at this PlaceName.
        string[] eventNames = EventStr.Split('，');
        List<EventInfo> activeEvents =  EventManager.Instance.GetCurrentActiveEventByPlaceName(PlaceName);
        for (int i = 0; i < eventNames.Length; i++)
        {
            foreach (var item in activeEvents)
            {
                if (item.EventName.Equals(eventNames[i]))
                {
                    return true;
                }
            }
        }
        return false;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    void OnDisable()
    {

    }
}
