/*
 * Lets the player queue up to six subjects for today, previews what the queue costs and gives, and
 * then runs the study session. AddArrangeSubject and RemoveSubject change ArrangeSubjectList, and
 * each ends in UpdateDisplay. UpdateDisplay fills the display slots and recomputes StudyBurden,
 * burdenStat and the gain preview. StudyBeggin spends action points and sets a once-per-day
 * marker. Its callback then studies each subject, grants the summed attribute gains and applies
 * the mood and health loss. The preview and the session share the burden fields and the 智力/想象力/记忆力
 * totals, and subclasses override the display and start steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CurrentArrangeSubjects : MonoBehaviour
{
    /// <summary>
    /// Subjects queued for today, in order. The same subject may appear more than once, and
    /// AddArrangeSubject caps the count at six.
    /// </summary>
    public List<Subject> ArrangeSubjectList = new List<Subject>();
    /// <summary>
    /// Fixed pool of display slots. Only the first ArrangeSubjectList.Count slots are shown.
    /// </summary>
    public List<ArrangeSubjectDisplay> ArrangeSubjectDisplayList = new List<ArrangeSubjectDisplay>();
    /// <summary>
    /// Mood loss for the current queue. CaculateStudyBurden sets it, and ComsumHappinessAndHeath
    /// reads it again when the session ends.
    /// </summary>
    protected int StudyBurden;
    protected BurdenStat burdenStat;

    /// <summary>
    /// Action points charged per queued entry, so six entries cost 120.
    /// </summary>
    protected const int EachSubjectActionPointComsum = 20;


    public Text DisplayText;
    public Text StudyBurdenText;
    public Text DebuffText;
    public Text ActionPointConsum;
    public Text EachTimeStudyReward;

    /// <summary>
    /// Running totals for one session. ShowStudyGain and GenerateEachTimeStudyReward rebuild them
    /// from zero, and GetEachTimeStudyReward grants them.
    /// </summary>
    private PropertiseAndValue 智力 ;

    private PropertiseAndValue 想象力 ;

    private PropertiseAndValue 记忆力 ;

    private void OnEnable()
    {
        // The queue starts empty each time the panel is shown.
        ArrangeSubjectList.Clear();
        UpdateDisplay();
    }
    /// <summary>
    /// 添加安排课程
    /// </summary>
    public void AddArrangeSubject(ArrangeSubject arrangeSubject)
    {
        // The cap of six matches the "/6" label written by UpdateDisplay.
        if (ArrangeSubjectList.Count < 6)
        { 
            // A full FalseBar (size 1) means the subject's planned progress is already complete,
            // so the subject is refused. Otherwise its planned progress goes up by one step.
            if (arrangeSubject.FalseBar.size<1f)
            {
                ArrangeSubjectList.Add(arrangeSubject.ThisSubject);
                arrangeSubject.增加一次本次学习预期进度();
                UpdateDisplay();
            }
            else
            {
                MessageManager.Instance.ShowMessageImmediate("这门课程不需要再安排了。", MessageColor.Red);
            }
        }
        else
        {
            MessageManager.Instance.ShowMessageImmediate("今天的安排已经满啦。", MessageColor.Red);
        }

    }

    /// <summary>
    /// 展示
    /// </summary>
    protected virtual void UpdateDisplay()
    {
        DisplayText.text = "今日已安排：" + ArrangeSubjectList.Count + "/6";
        int count = 0;
        // Slots beyond the queue length are deactivated, and queue entries beyond the slot count
        // are not shown.
        foreach (ArrangeSubjectDisplay item in ArrangeSubjectDisplayList)
        {
            if (count < ArrangeSubjectList.Count)
            {
                item.gameObject.SetActive(true);
                item.SetSubject(ArrangeSubjectList[count]);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
            count += 1;
        }
        //展示学习负担、体力损失、各种收获。
        CaculateStudyBurden();
        ShowStudyGain();
    }

    public virtual void RemoveSubject(Subject subject)
    {
        if (ArrangeSubjectList.Contains(subject))
        {
            // List.Remove drops only the first occurrence, so a subject queued twice stays queued
            // once. The planned study is also undone in MyBooks. The display refreshes even when
            // the subject was not queued.
            ArrangeSubjectList.Remove(subject);
            FindObjectOfType<MyBooks>().RemoveSubjectStudy(subject);
        }

        UpdateDisplay();
    }

    /// <summary>
    /// 展示各种收获（必须的类型，可能为0）
    /// </summary>
    protected virtual void ShowStudyGain()
    {
        智力 = new PropertiseAndValue
        {
            propertyName = 角色属性名.智商,
            rewardType = RewardType.Once,
            value = 0
        };
        想象力 = new PropertiseAndValue
        {
            propertyName = 角色属性名.想象力,
            rewardType = RewardType.Once,
            value = 0
        };
        记忆力 = new PropertiseAndValue
        {
            propertyName = 角色属性名.记忆力,
            rewardType = RewardType.Once,
            value = 0
        };

        // Adds each subject's per-study gains to the three totals. Properties other than the three
        // cases are ignored.
        foreach (Subject item in ArrangeSubjectList)
        {
            foreach (PropertiseAndValue studyGain in item.GetEachStudyPropertise())
            {
                switch (studyGain.propertyName)
                {
                    case 角色属性名.想象力:
                        想象力.value += studyGain.value;
                        break;
                    case 角色属性名.智商:
                        智力.value += studyGain.value;
                        break;
                    case 角色属性名.记忆力:
                        记忆力.value += studyGain.value;
                        break;
                }
            }
        }

        // Only positive totals get a line, so an empty queue leaves the reward text empty.
        string reward = string.Empty;
        if (智力.value > 0)
        {
            reward += "智力+" + 智力.value.ToString() + '\n';
        }
        if (想象力.value > 0)
        {
            reward += "想象力+" + 想象力.value.ToString() + '\n';
        }
        if (记忆力.value > 0)
        {
            reward += "记忆力+" + 记忆力.value.ToString() + '\n';
        }

        EachTimeStudyReward.text = reward;
    }

    /// <summary>
    /// 展示负担
    /// </summary>
    protected virtual void CaculateStudyBurden()
    {
        // The first subject adds no burden and each further one adds 3. For example, four subjects
        // give (4-1)*3 = 9, shown as mood -9 and health -4 after integer division.
        StudyBurden = Mathf.Max(ArrangeSubjectList.Count - 1, 0) * 3;
        SetBurdenStat(ArrangeSubjectList.Count);
        ActionPointConsum.text = "行动力消耗：" + (ArrangeSubjectList.Count * EachSubjectActionPointComsum).ToString();
        DebuffText.text = "心情-" + StudyBurden.ToString()  + "健康-" + (StudyBurden / 2).ToString();
    }

    /// <summary>
    /// 按安排的数量定负担
    /// </summary>
    protected void SetBurdenStat(int arrangedCount)
    {
        // Tiers by count: 0–2 light, 3–4 medium, 5–6 heavy. burdenStat is later passed by name to
        // the finishing dialogue.
        if (arrangedCount <= 2)
        {
            StudyBurdenText.text = "学习负担：轻松";
            burdenStat = BurdenStat.轻松;
        }
        else if (arrangedCount <= 4)
        {
            StudyBurdenText.text = "学习负担：中等";
            burdenStat = BurdenStat.中等;
        }
        else
        {
            StudyBurdenText.text = "学习负担：很重";
            burdenStat = BurdenStat.很重;
        }
    }
    protected virtual void ComsumHappinessAndHeath()
    {
        // Health loses half the burden, rounded down, and mood loses the full burden. Both use
        // StudyBurden as last computed by CaculateStudyBurden.
        Player.Instance.playerPropertise.HealthLoseAndNoDisplay(StudyBurden / 2);
        Player.Instance.playerPropertise.HappinessLoseInfixAndNoDisplay(StudyBurden);
    }

    /// <summary>
    /// Does the same summing as ShowStudyGain but leaves the UI alone. These are the totals the
    /// session grants.
    /// </summary>
    protected virtual void GenerateEachTimeStudyReward()
    {
        智力 = new PropertiseAndValue
        {
            propertyName = 角色属性名.智商,
            rewardType = RewardType.Once,
            value = 0
        };
         想象力 = new PropertiseAndValue
        {
            propertyName = 角色属性名.想象力,
            rewardType = RewardType.Once,
            value = 0
        };
         记忆力 = new PropertiseAndValue
        {
            propertyName = 角色属性名.记忆力,
            rewardType = RewardType.Once,
            value = 0
        };

        foreach (Subject item in ArrangeSubjectList)
        {
            foreach (PropertiseAndValue studyGain in item.GetEachStudyPropertise())
            {
                switch (studyGain.propertyName)
                {
                    case 角色属性名.想象力:
                        想象力.value += studyGain.value;
                        break;
                    case 角色属性名.智商:
                        智力.value += studyGain.value;
                        break;
                    case 角色属性名.记忆力:
                        记忆力.value += studyGain.value;
                        break;
                }
            }
        }
    }


    private void GetEachTimeStudyReward()
    {

        // Only positive totals are granted.
        if (智力.value  > 0)
        {
            Player.Instance.playerPropertise.GainWisdomAndTalk(智力.value);
        }
        if (想象力.value > 0)
        {
            Player.Instance.playerPropertise.GainImaginaryAndTalk(想象力.value);
        }
        if (记忆力.value> 0)
        {
            Player.Instance.playerPropertise.GainMenmeryAndTalk(记忆力.value);
        }
    }


    /// <summary>
    /// 学习课程（点击开始按钮触发）
    /// </summary>
    public virtual void StudyBeggin()
    {
        SoundManager.Instance.PlayComfirmSound();
        // The conditions short-circuit, so CheckHadStudy and its message run only when the queue
        // is not empty and the action points suffice.
        if (ArrangeSubjectList.Count >0 && Timer.Instance.IsActionPointEnough(ArrangeSubjectList.Count * EachSubjectActionPointComsum) && !CheckHadStudy())
        {
            GenerateEachTimeStudyReward();
            // The daily marker is set before points are spent and before the delayed work starts,
            // so a second press cannot start another session today.
            GlobalMemery.OneDayMemeryStr.Add("今日已学习");
            Timer.Instance.ActionPointComsume(ArrangeSubjectList.Count * EachSubjectActionPointComsum);
            // Points are taken at once. The rest of the session is handed to
            // ActionPointComsumeLong as a callback, together with a label.
            Timer.Instance.ActionPointComsumeLong(() =>
            {
                InteractiveManager.Instance.CloseMyBookPanel();
                //可能会学习完成的课程列表
                List<Subject> finishStudySubjectList = new List<Subject>();
                foreach (Subject item in ArrangeSubjectList)
                {
                    // Subjects already at mastery 100 are skipped. Study reports through the ref
                    // flag whether this session finished the subject, and only finished subjects
                    // get their reward and are listed in the dialogue.
                    if (item.GetMasteryLevel < 100f)
                    {
                        bool isFinished = false;
                        item.Study(ref isFinished);
                        if (isFinished == true)
                        {
                            item.GetSubjectReward();
                            finishStudySubjectList.Add(item);
                        }
                    }
                }

                // Gains are granted after all subjects are studied and before mood and health are
                // reduced.
                GetEachTimeStudyReward();

                ComsumHappinessAndHeath();
                DialogueManager.Instance.SayFinishStudy(burdenStat.ToString(), finishStudySubjectList);
            }, "学习中");
        }
    }

    protected virtual bool CheckHadStudy()
    {
        // This is the same string StudyBeggin adds, and CurrentArrangeThesisAction uses it too, so
        // studying and thesis work share one slot per day.
        if (GlobalMemery.OneDayMemeryContains("今日已学习"))
        {
            MessageManager.Instance.ShowMessageImmediate("今天的安排已经完成了，先去做点其它的事情吧~", MessageColor.Red);
            return true;
        }
        return false;
    }
}
