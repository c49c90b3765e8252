/*
 * Holds handlers that EventManager.DoEventAction finds by method name; this one costs 30 action
 * points and shows one of two texts picked at random.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventAction
{
    public void 睡懒觉()
    {
        Timer.Instance.ActionPointLose(30);
        List<string> eventTexts = new List<string>();
        eventTexts.Add("你心情不太好，也没有起床的动力，于是赖在床上玩了挺久的手机。");
        eventTexts.Add("你感觉很困，于是把闹钟掐掉，立马又睡了过去。等你再醒过来的时候，太阳已经快照到屁股了。");
        string eventText = eventTexts[Random.Range(0, eventTexts.Count)];
        MessageManager.Instance.ShowEventPanel(eventText);
    }
}
