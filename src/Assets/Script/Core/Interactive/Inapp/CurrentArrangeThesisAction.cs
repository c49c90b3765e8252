/*
 * Reuses the subject-planning panel for thesis actions. Up to six ThesisAction entries are queued
 * in ThesisActionList, shown in the ArrangeThesisActionList slots, and priced with the same burden
 * and action point rules as subjects. StudyBeggin is replaced: after the shared daily check,
 * SubjectManager.DoThesisAction receives the whole queue and the inherited mood and health loss is
 * applied. The inherited gain preview is never called here. Because the daily marker is shared, a
 * thesis session and a study session exclude each other on the same day.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CurrentArrangeThesisAction :CurrentArrangeSubjects
{
    [HideInInspector]
    public List<ThesisAction> ThesisActionList;
    public List<ArrangeThesisAction> ArrangeThesisActionList = new List<ArrangeThesisAction>();

    private void OnEnable()
    {
        ThesisActionList.Clear();
        UpdateDisplay();
    }

    public void AddArrangeThesisAction(ThesisAction thesisAction)
    {

        // Unlike subjects, no per-action limit is checked, so one action can fill all six slots.
        if (ThesisActionList.Count < 6)
        {
            ThesisActionList.Add(thesisAction);
            UpdateDisplay();
        }
        else
        {
            MessageManager.Instance.ShowMessageImmediate("今天的安排已经满啦。", MessageColor.Red);
        }
    }


    protected override void UpdateDisplay()
    {
        DisplayText.text = "今日已安排：" + ThesisActionList.Count + "/6";
        int count = 0;
        foreach (ArrangeThesisAction item in ArrangeThesisActionList)
        {
            if (count < ThesisActionList.Count)
            {
                item.gameObject.SetActive(true);
                item.SetArrangeThesis(ThesisActionList[count]);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
            count += 1;
        }
        CaculateStudyBurden();
    }

    public void RemoveThesis(ThesisAction thesisAction)
    {
        // Removes the first matching entry. If the action is absent the list is unchanged, but the
        // display still refreshes.
        ThesisActionList.Remove(thesisAction);
        UpdateDisplay();
    }

    protected override void CaculateStudyBurden()
    {
        // Same formula as the base class, applied to this queue. For example, three actions give
        // mood -6 and health -3.
        StudyBurden = Mathf.Max(ThesisActionList.Count - 1, 0) * 3;
        SetBurdenStat(ThesisActionList.Count);
        ActionPointConsum.text = "行动力消耗：" + (ThesisActionList.Count * EachSubjectActionPointComsum).ToString();
        DebuffText.text = "心情-" + StudyBurden.ToString() + "健康-" + (StudyBurden / 2).ToString();
    }


    public override void StudyBeggin()
    {
        // Unlike the base StudyBeggin, no confirm sound is played here.
        if (ThesisActionList.Count > 0 && Timer.Instance.IsActionPointEnough(ThesisActionList.Count * EachSubjectActionPointComsum) && !CheckHadStudy())
        {
            GlobalMemery.OneDayMemeryStr.Add("今日已学习");
            Timer.Instance.ActionPointComsume(ThesisActionList.Count * EachSubjectActionPointComsum);
            Timer.Instance.ActionPointComsumeLong(() =>
            {
                InteractiveManager.Instance.CloseThesisPanel();
                // The whole queue is handed over at once. The burden computed for this queue is
                // applied afterwards.
                SubjectManager.Instance.DoThesisAction(ThesisActionList);
                ComsumHappinessAndHeath();
                DialogueManager.Instance.SayFinishThesis(burdenStat.ToString());
            }, "写论文");
        }
    }

}
