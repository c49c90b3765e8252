/*
 * Holds the data for office work items and wraps each one for the day's task board. OfficeTask
 * takes every value in its constructor and exposes it through read-only getters, so a task does
 * not change after it is built. DisplayTask pairs a task with a finished flag, and
 * StudentInformation keeps a list of these for the current day.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class OfficeTask {
    private string TaskName;
    private StudentUnionDepartment UnionDepartment;
    private string TaskContent;
    /// <summary>
    /// The getter returns the stored list itself, so changes made through GetTaskEffects show up in
    /// this task.
    /// </summary>
    private List<string> TaskEffectList;
    private int ActionConsum;
    private int TaskLevel;
    private 角色属性名 InfluenceProperties;
    private TaskType taskType;
    private int TaskDay;
    private bool IsUrgent;
    private string MyWord;

    /// <summary>
    /// Stores each argument as given; the effect list reference is kept as passed in.
    /// </summary>
    public OfficeTask(string TaskName, string TaskContent, StudentUnionDepartment department, List<string> TaskEffectList
        , int ActionConsum, int TaskLevel, TaskType taskType, int taskDay, bool isUrgent, string myword,角色属性名 influencePropertise) {
        this.TaskName = TaskName;
        this.TaskContent = TaskContent;
        UnionDepartment = department;
        this.TaskEffectList = TaskEffectList;
        this.ActionConsum = ActionConsum;
        this.TaskLevel = TaskLevel;
        this.taskType = taskType;
        TaskDay = taskDay;
        IsUrgent = isUrgent;
        MyWord=myword;
        InfluenceProperties = influencePropertise;
    }

    public string GetTaskName {
        get { return TaskName; }
    }

    public StudentUnionDepartment GetStudentUnionDepartment {
        get { return UnionDepartment; }
    }

    public string GetTaskContenT {
        get { return TaskContent; }
    }

    public List<string> GetTaskEffects {
        get { return TaskEffectList; }
    }

    public int GetActionConsum {
        get { return ActionConsum; }
    }

    public int GetTaskLevel {
        get { return TaskLevel; }
    }

    public 角色属性名 GetInfluenceProperties {
        get { return InfluenceProperties; }
    }

    public TaskType GetTaskType {
        get {
            return taskType;
        }
    }

    public int GetTaskDay {
        get {
            return TaskDay;
        }
    }

    /// <summary>
    /// Urgent tasks left in the day's list block promotion when the day ends.
    /// </summary>
    public bool GetIsUrgent {
        get { return IsUrgent; }
    }

    public string GetMyWord {
        get { return MyWord; }
    }
}


/// <summary>
/// Pairs a task with its per-day completion state.
/// </summary>
[System.Serializable]
public class DisplayTask {
    public OfficeTask task;
    public bool IsFinished;

    public DisplayTask(OfficeTask officeTask) {
        this.task = officeTask;
        // Every wrapped task starts unfinished.
        this.IsFinished = false;
    }
}
