/*
 * Plain serializable data for saving game state: buffs with their remaining time, school year,
 * day, action points and related counters, and student information; GameAction pairs an action
 * type with the time it takes.
 */
using System.Collections.Generic;

//游戏中的状态
[System.Serializable]
public class GameAction
{
    public GameActionType gameActionType;
    public float TimeSpend;
}

//游戏中的Buff
[System.Serializable]
public class Buff
{
    public string BuffName; //buff的名称
    public int BuffRemain; //buff效果的剩余时效
}

[System.Serializable]
public class GameManagerSaver
{
    public List<Buff> BuffList;
    public SchoolYear CurrentYear;//当前进度
    public int Day;//天数
    public int ActionPoint;//游戏中行动点数
    public int AdsHasShow;
    public float 行动力减少系数;
    public int MaxActionPointAddtion;
    public StudentInformation studentInformation;
}
