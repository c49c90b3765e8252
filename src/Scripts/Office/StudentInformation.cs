/*
 * Tracks the player's student-union standing and the state of the current day. DayGone is the
 * daily step: it adds PeopleRelationship to Contribution, checks the ending day's tasks for urgent
 * ones, clears the day's lists, and tries a promotion only when no urgent task was found.
 * Promotion needs Contribution strictly above (class value + 1)² × 100, and raises the class by
 * one step at most per day. UnrepeatDialogueList is not cleared daily, so send-once dialogue stays
 * excluded across days.
 */
using System.Collections.Generic;



[System.Serializable]
public class StudentInformation
{
    public float Contribution;
    public float PeopleRelationship;
    public StudentUnionClass UnionClass;

    public List<DisplayTask> TodayTaskList;
    public List<string> UnrepeatDialogueList;
    public List<DisplayDialogueInfo> TodayDialogueList;


    public bool AfterPromoted;
    public bool YestodayUrgentNoFinish;
    public bool TodayHasURgent;

    public StudentInformation()
    {
        Contribution = 0;
        PeopleRelationship = 0;
        UnionClass = StudentUnionClass.普通部员;
        AfterPromoted = false;
        YestodayUrgentNoFinish = false;
        TodayHasURgent = false;
        TodayTaskList = new List<DisplayTask>();
        UnrepeatDialogueList = new List<string>();
        TodayDialogueList = new List<DisplayDialogueInfo>();
    }

    public void AddTodayTask(DisplayTask displayTask)
    {
        TodayTaskList.Add(displayTask);
    }

    public void GainPeopleRelationship(float value)
    {
        PeopleRelationship += value;
    }

    public void GainContribution(float value)
    {
        Contribution += value;
    }

    /// <summary>
    /// For a class value of 0 this gives 100, for 1 it gives 400, and for 2 it gives 900.
    /// </summary>
    public int GetNextClassContribution()
    {
        return (int)System.Math.Pow((int)UnionClass + 1, 2) * 100;
    }

    private void CheckUnionClass()
    {
        int NextNeed = (int)System.Math.Pow((int)UnionClass+1, 2) * 100;
        // The comparison is strict, so a Contribution of exactly 100 at class value 0 does not
        // promote.
        if (Contribution > NextNeed)
        {
            Promote();
        }
    }

    private void Promote()
    {
        // Stops at 会长; AfterPromoted stays true until other code resets it, which keeps
        // ConditionJudgment choosing 祝贺升职.
        if (UnionClass < StudentUnionClass.会长)
        {
            UnionClass = (StudentUnionClass)((int)UnionClass + 1);
            AfterPromoted = true;
        }
    }
    private void CheckTodayUrgent()
    {
        TodayHasURgent = false;
        YestodayUrgentNoFinish = false;
        // Sets YestodayUrgentNoFinish when any task in the ending day's list is urgent; it must
        // run before the list is cleared.
        foreach (DisplayTask task in TodayTaskList)
        {
            if (task.task.GetIsUrgent)
            {
                YestodayUrgentNoFinish = true;
            }
        }
    }

    private void ClearTodayTask()
    {
        CheckTodayUrgent();
        TodayDialogueList.Clear();
        TodayTaskList.Clear();
    }

    public void DayGone()
    {
        GainContribution(PeopleRelationship);
        // Runs after the contribution gain and before the promotion check, so the urgent flag
        // describes the day that just ended.
        ClearTodayTask();
        if (!YestodayUrgentNoFinish)
        {
            CheckUnionClass();
        }

    }


}
