/*
 * Holds the UI references for the in-game clock: four digit images for hours and minutes, year,
 * day and event texts, and the digit sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//游戏内时钟的显示

public class Clock : MonoBehaviour
{
    public Image HourShiwei;

    public Image HourGewei;

    public Image MinuteShiwei;

    public Image MinuteGewei;

    public Text Year;

    public Text Day;

    public Text DayEvent;

    public List<Sprite> ClockNumList = new List<Sprite>();
}
