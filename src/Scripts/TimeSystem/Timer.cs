using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Owns the day counter and action points and reports changes through events that other systems
/// subscribe to. Spending or gaining points is checked or clamped against MaxActionPoint and raises
/// UpdateDisplayEvent. The travel and long variants first show a black cover transition and run a
/// callback partway through. DayPass advances the day, recomputes the cap from health, refills
/// points, fires the day events in a fixed order and saves. Update redraws day, year and money
/// every frame.
/// </summary>
public class Timer : MonoBehaviour
{
    [SerializeField] private Clock clock;
    [SerializeField] private GameObject BlackCover;
    [SerializeField] private GameObject Canvas;
    [SerializeField] private Text moneyDisplay;
    [SerializeField] private Text YearDisplay;
    [SerializeField] private Text PlaceName;
    private int ActionPoint;
    private int MaxActionPoint;
    private int MaxActionPointAddition;
    private int DaysEverySchoolYear;


    private int day;
    private int SchoolYear;

    /// <summary>
    /// Display time counts five-minute steps, twelve per hour. Example: 100 gives 100/12 = 8 hours
    /// and 100%12*5 = 20 minutes, shown as "8:20".
    /// </summary>
    public static string ChangeDisplayTimeToRealTime(int DisplayTime)
    {
        int hour = DisplayTime / 12;
        int minute = DisplayTime % 12 * 5;
        return hour.ToString() + ":" + minute.ToString("00");
    }

    #region Get Set
    public int GetActionPoint
    {
        get
        {
            return ActionPoint;
        }
    }
    public int SetActionPoint
    {
        set
        {
            ActionPoint = value;
        }
    }
    public int GetMaxActionPoint
    {
        get
        {
            return MaxActionPoint;
        }
    }
    public int GetMaxActionPointAddition
    {
        get
        {
            return MaxActionPointAddition;
        }
    }
    public int SetMaxActionPointAddition
    {
        set
        {
            MaxActionPointAddition = value;
        }
    }
    [SerializeField] private Text DayText;
    public int GetDay
    {
        get
        {
            return day;
        }
    }
    public int SetDay
    {
        set
        {
            day = value;
        }
    }
    public int GetSchoolYear
    {
        get
        {
            return SchoolYear;
        }
    }
    #endregion
    public static Timer Instance;
    #region Event
    public delegate void AfterAction();
    /// <summary>
    /// 回到报告UI面板和时间UI面板
    /// </summary>
    public event AfterAction UpdateDisplayEvent;
    /// <summary>
    /// 添加几个时间点以后时调用
    /// </summary>
    public event AfterAction AfterDayPassEarlyEvent;
    public event AfterAction AfterDayPassEvent;
    public event AfterAction AfterSaveEvent;
    public event AfterAction SaveEvent;
    #endregion

    #region Money
    /// <summary>
    /// 更新金额显示
    /// </summary>
    public void MoneyDisplay()
    {
        moneyDisplay.text = Player.Instance.GetMoney.ToString();
    }
    #endregion


    #region ActionPoint
    /// <summary>
    /// 检查除去某数值后行动力剩余是否足够
    /// </summary>
    public bool IsActionPointEnough(int value)
    {
        // Spending exactly the remaining points passes; only a larger value shows the red message
        // and returns false.
        if (value > ActionPoint)
        {
            MessageManager.Instance.ShowMessageImmediate("行动力不足啦。", MessageColor.Red);
            return false;
        }
        return true;
    }
    /// <summary>
    /// 行动力自动计算消耗
    /// </summary>
    /// <param name="howManyActionPoint">正数</param>
    public void ActionPointComsume(int howManyActionPoint)
    {
        //经过检查行动力足够
        if (this.IsActionPointEnough(howManyActionPoint))
        {
            // When points are short, nothing is deducted and no event fires.
            ActionPoint -= howManyActionPoint;
            if (UpdateDisplayEvent != null)
            {
                UpdateDisplayEvent();
            }
        }

    }
    /// <summary>
    /// 增加行动力，不播放过场动画
    /// </summary>
    /// <param name="howManyActionPoint">正数</param>
    public void ActionPointGainAndNoDisplay(int howManyActionPoint)
    {
        ActionPoint += howManyActionPoint;
        Debug.Log("MaxActionPoint" + MaxActionPoint + "ActionPoint" + ActionPoint);
        // Clamped to MaxActionPoint, so any gain beyond the cap is lost. UpdateDisplayEvent still
        // fires; only the transition is skipped.
        ActionPoint = Mathf.Clamp(ActionPoint, 0, MaxActionPoint);
        Debug.Log("MaxActionPoint" + MaxActionPoint + "ActionPoint" + ActionPoint);
        if (UpdateDisplayEvent != null)
        {
            UpdateDisplayEvent();
        }

    }
    /// <summary>
    /// 播放时间过去动画
    /// </summary>
    /// <param name="AfterTimePass">动画播放完后再做</param>
    /// <param name="CoverText">过场显示的文字</param>
    public void ActionPointComsumeLong(System.Action AfterTimePass,string CoverText)
    {
        StartCoroutine(DoActionPointComsumeLong(AfterTimePass,CoverText));
    }
    /// <summary>
    /// Spends no points. It plays the cover, waits 1.5 s, then runs the callback and refreshes the
    /// display.
    /// </summary>
    public IEnumerator DoActionPointComsumeLong(System.Action AfterTimePass,string CoverText)
    {

        GameObject cover = Instantiate(BlackCover, Canvas.transform);
        cover.GetComponent<Animation>().Play();
        cover.GetComponentInChildren<RollingText>().SetRollingText(CoverText);
        yield return new WaitForSeconds(1.5f);
        if (AfterTimePass != null)
        {
            AfterTimePass();
        }
        if (UpdateDisplayEvent != null)
        {

            UpdateDisplayEvent();
        }

    }
    /// <summary>
    /// 计算消耗之后，播放时间过去动画
    /// </summary>
    /// <param name="howManyActionPoint">正数</param>
    /// <param name="WhenTimePass">等画面过渡至一半在做</param>
    public bool ActionPointComsumeWhenTravel(int howManyActionPoint, System.Action WhenTimePass,string CoverText)
    {
        //经过检查行动力足够
        if (howManyActionPoint > ActionPoint)
        {
            MessageManager.Instance.ShowMessageImmediate("行动力不足啦。", MessageColor.Red);
            return false;
        }
        // Returns true as soon as the coroutine starts. The points come off at once, because a
        // coroutine runs synchronously up to its first yield; the callback and the refresh follow
        // later.
        StartCoroutine(DoActionPointComsumeWhenTravel(howManyActionPoint, WhenTimePass,CoverText));
        return true;
    }
    private IEnumerator DoActionPointComsumeWhenTravel(int howManyActionPoint, System.Action AfterTimePass,string CoverText)
    {
        ActionPoint -= howManyActionPoint;


        GameObject cover = Instantiate(BlackCover, Canvas.transform);
        cover.GetComponent<Animation>().Play();
        cover.GetComponentInChildren<RollingText>().SetRollingText(CoverText);
        // The callback runs at 0.75 s, halfway through the 1.5 s transition. The display refreshes
        // only after the second half.
        yield return new WaitForSeconds(0.75f);
        if (AfterTimePass != null)
        {
            AfterTimePass();
        }
        yield return new WaitForSeconds(0.75f);
        if (UpdateDisplayEvent != null)
        {

            UpdateDisplayEvent();
        }

    }

    private void SetMaxActionPoint(int value)
    {
        MaxActionPoint = value;
    }
    public void ActionPointRecoverAll()
    {
        ActionPoint = MaxActionPoint;
        if (UpdateDisplayEvent != null)
        {

            UpdateDisplayEvent();
        }
    }
    /// <summary>
    /// Refill used at game start; unlike ActionPointRecoverAll, it raises no event.
    /// </summary>
    private void ActionPointRecover()
    {
        ActionPoint = MaxActionPoint;
    }
    public void ActionPointRecover(int value)
    {
        ActionPoint += value;
        ActionPoint = Mathf.Clamp(ActionPoint, 0, MaxActionPoint);
        MessageManager.Instance.PushMessageInStack("行动点+" + value.ToString());
        if (UpdateDisplayEvent != null)
        {

            UpdateDisplayEvent();
        }
    }
    /// <summary>
    /// Clamped at zero, so losing more points than remain leaves 0.
    /// </summary>
    public void ActionPointLose(int value)
    {
        ActionPoint -= value;
        ActionPoint = Mathf.Clamp(ActionPoint, 0, MaxActionPoint);
        MessageManager.Instance.PushMessageInStack("行动点-" + value.ToString());
        if (UpdateDisplayEvent != null)
        {

            UpdateDisplayEvent();
        }
    }

    /// <summary>
    /// Raises the cap without changing current points or raising events. The next
    /// DeterminMaxActionPoint recomputes MaxActionPoint from scratch and drops this increase.
    /// </summary>
    public void MaxActionPointAdd(int value)
    {
        MaxActionPoint += value;
    }

    #endregion



    #region DayPass
    /// <summary>
    /// 进入游戏开始设置一些东西
    /// </summary>

    public void SetActionPointAtBegginning(int day)
    {
        // The cap must be set before ActionPointRecover, which fills points up to it.
        SetMaxActionPoint(MaxActionPointConst);
        ActionPointRecover();

        MaxActionPointAddition = 0;
        this.day = day;
    }

    public void DayPass()
    {
        day += 1;
        Player.Instance.playerPropertise.PropertiseChangeWithDay();
        // Recomputed after the daily attribute change, so that day's health sets the new cap
        // before the refill.
        DeterminMaxActionPoint();
        ActionPointRecoverAll();

        Player.Instance.NewDay();

        //晚一个时间点
        if (AfterDayPassEarlyEvent != null)
        {

            AfterDayPassEarlyEvent();

        }
        if (AfterDayPassEvent != null)
        {

            AfterDayPassEvent();

        }
        if (UpdateDisplayEvent != null)
        {

            UpdateDisplayEvent();
        }
        // Saving after the day events and the refresh stores their changes. AfterSaveEvent runs
        // after the save, so its changes are not part of this save.
        GameManager.Instance.SaveAllDate();
        //晚一个时间点
        if (AfterSaveEvent != null)
        {

            AfterSaveEvent();

        }
    }
    /// <summary>
    /// 开始游戏的时候事件的训练
    /// </summary>
    public void DoDayPassEventWhenGameLoad()
    {
        // Only the after-day event runs on load; the day does not advance, points are not refilled
        // and nothing is saved.
        if (AfterDayPassEvent != null)
        {

            AfterDayPassEvent();

        }
    }
    public const float HealthInfluece = 0.5f;
    public const int MaxActionPointConst = 150;
    /// <summary>
    /// 角色健康的时候最高行动，但是不健康的时候最高行动会降低
    /// </summary>
    public void DeterminMaxActionPoint()
    {
        // Each missing health point lowers the cap by 0.5, with truncation: health 80 gives a drop
        // of 20 and a cap of 150 - 10 = 140 plus MaxActionPointAddition. Health above 100 raises
        // the cap above 150.
        int HealthDrop = 100 - (int)Player.Instance.playerPropertise.GetHealth;
        MaxActionPoint = MaxActionPointConst - (int)(HealthDrop * HealthInfluece) + MaxActionPointAddition;
    }

    #endregion
    /// <summary>
    /// 更新UI上的显示
    /// </summary>
    private void UpdateDayDisplay()
    {
        DayText.text = "Day" + day.ToString();
        YearDisplay.text = GameManager.Instance.CurrentSchoolYear.ToString();
        MoneyDisplay();
    }
    /// <summary>
    /// 更新位置UI上的显示
    /// </summary>
    public void ChangePlace(string placeName)
    {
        PlaceName.text = placeName;
    }

    private void Awake()
    {
        // Only the first Timer to wake becomes Instance; later ones leave it in place.
        if (Instance == null)
        {
            Instance = this;
        }
    }
    public void SchoolYearBeggin()
    {
        // Resets only the day; action points and the cap stay as they are.
        this.day = 1;
        if (UpdateDisplayEvent != null)
        {
            UpdateDisplayEvent();
        }
    }
    private void Update()
    {
        // Redraws the text every frame, so day, year and money stay current without relying on
        // events.
        UpdateDayDisplay();
    }
}
