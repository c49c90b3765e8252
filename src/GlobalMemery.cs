/*
 * Holds game-wide static state that outlives scenes: per-day memos and counters, health and
 * happiness buffs with their remaining days, cached place random rolls and various dialogue
 * tallies. DayGone resets the per-day parts and ticks buffs down one day. GameBeggin resets the
 * same parts but clears buffs outright and also zeroes ThesisDenfenseRightTimes.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GlobalMemery
{
    public static string CurrentSelectBook;
    /// <summary>
    /// Lets a key pass at most Count times per day. It counts the use and returns true while below
    /// Count, and returns false once Count is reached. With Count 2 the first two calls return true
    /// and the third returns false. The first call for a key always returns true, even when Count
    /// is 0 or less.
    /// </summary>
    public static bool OneDayCountContains(string str,int Count)
    {
        if (OneDayCount.ContainsKey(str))
        {
            if (OneDayCount[str] >= Count)
            {
                return false;
            }
            else
            {
                OneDayCount[str]++;
                return true;
            }
        }
        else
        {
            OneDayCount.Add(str, 1);
            return true;
        }

    }

    public static void DayGone()
    {
        OneDayMemeryStr.Clear();
        BuffDicChange();
        ClearPlaceRandomValue();
        ClearOnedayIntDate();
        OneDayCount.Clear();
    }

    public static void GameBeggin()
    {
        OneDayMemeryStr.Clear();
        BuffDicClear();
        ClearPlaceRandomValue();
        ClearOnedayIntDate();
        OneDayCount.Clear();
        ThesisDenfenseRightTimes = 0;
    }

    public static bool OneDayMemeryContains(string str)
    {
        if (OneDayMemeryStr.Contains(str))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public static List<string> OneDayMemeryStr = new List<string>();
    public static Dictionary<string ,int> OneDayCount = new Dictionary<string, int>();
    public static  void ClearCurrentBook()
    {
        CurrentSelectBook = string.Empty;
    }
    public static bool isShowkuaibao = false;
    public static bool IsShowSplash = false;
    public static int TalkWithXuezha = 0;
    public static int TalkWithXueba = 0;
    public static Dictionary<string, int> HealthBuffDic=new Dictionary<string, int>();
    public static Dictionary<string,int> HappinessBuffDic=new Dictionary<string,int>();

    public static bool HealthBuffDicContainKey(string key)
    {
        if(HealthBuffDic.ContainsKey(key))
        {
            return true;
        }
        return false;
    }

    public static void BuffDicChange()
    {
        //遍历字典，每天-1，如果为0，则把这个索引删除
        List<string> tempkeys = new List<string>(HealthBuffDic.Keys);
        foreach (var item in tempkeys)
        {
            HealthBuffDic[item] -= 1;
            if(HealthBuffDic[item]==0)
            {
                HealthBuffDic.Remove(item);
            }
        }
        tempkeys = new List<string>(HappinessBuffDic.Keys);
        foreach (var item in tempkeys)
        {
            HappinessBuffDic[item] -= 1;
            if (HappinessBuffDic[item] == 0)
            {
                HappinessBuffDic.Remove(item);
            }
        }
    }

    public static void BuffDicClear()
    {
        HealthBuffDic.Clear();
        HappinessBuffDic.Clear();
    }

    public static bool HappinessBuffDicContainKey(string key)
    {
        if (HappinessBuffDic.ContainsKey(key))
        {
            return true;
        }
        return false;
    }

    public static int TalkWithChildTimes;
    public static int TalkWithDashuTimes;

    public static int ThesisDenfenseRightTimes=0;
    public static int GraduationPoint = 0;
    /// <summary>
    /// Maps a label's first object name to its roll for the day; GameScenes fills and reads it.
    /// </summary>
    public static Dictionary<string, int> PlaceRandomValueList = new Dictionary<string, int>();

    public static int 大叔对话次数 = 0;
    public static int 小孩对话次数 = 0;
    public static void ClearPlaceRandomValue()
    {
        PlaceRandomValueList.Clear();
    }

    public static int 大叔单日对话 = 0;
    public static int 小孩单日对话 = 0;
    public static int 学渣讨论游戏次数 = 0;
    public static int 苏珊单日对话 = 0;
    public static int 皮皮单日对话 = 0;
    public static int 考研培训次数 = 0;
    /// <summary>
    /// Resets only these tallies; 大叔对话次数, 小孩对话次数 and the TalkWith counters are left as they are.
    /// </summary>
    public static void ClearOnedayIntDate()
    {
        大叔单日对话 = 0;
        小孩单日对话 = 0;
        学渣讨论游戏次数 = 0;
        皮皮单日对话 = 0;
        苏珊单日对话 = 0;
        考研培训次数 = 0;
    }
}
