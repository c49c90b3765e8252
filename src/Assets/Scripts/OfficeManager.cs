/*
 * Builds the student-union office's task pool from the "StudentUnionTaskSetting" XML and feeds
 * today's work into the shared StudentInformation. Each task is sorted into a fixed-day, random or
 * character list. Both constructors hook DayGone to the day-pass and school-year-begin events, so
 * each new day first advances StudentInformation and then arranges tasks. AfterDay is hooked to
 * the after-save event and advances the dialogue manager. Task effects are stored as "name：value"
 * strings, which CheckEffect splits back apart, and OfficeDialougeManager receives this instance
 * and the same StudentInformation, so both work on one record.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Xml;
using System.Text.RegularExpressions;

public class OfficeManager
{
    OfficeDialougeManager officeDialougeManager; //办公室对话管理器
    public StudentInformation studentInformation;

    public List<OfficeTask> FixDayTaskList = new List<OfficeTask>();
    public List<OfficeTask> RandomTaskList = new List<OfficeTask>();
    public List<OfficeTask> CharacterTaskList = new List<OfficeTask>();

    public OfficeManager(StudentInformation studentInformation)
    {
        LoadStudentUnionTask();
        this.studentInformation = studentInformation;
        officeDialougeManager = new OfficeDialougeManager(studentInformation, this);
        Timer.Instance.AfterDayPassEvent += DayGone;
        GameManager.Instance.SchoolYearBegginEvent += DayGone;
        Timer.Instance.AfterSaveEvent += AfterDay;
    }

    public OfficeManager()
    {
        LoadStudentUnionTask();
        studentInformation = new StudentInformation();
        officeDialougeManager = new OfficeDialougeManager(studentInformation, this);
        Timer.Instance.AfterDayPassEvent += DayGone;
        GameManager.Instance.SchoolYearBegginEvent += DayGone;
        Timer.Instance.AfterSaveEvent += AfterDay;
    }

    /// <summary>
    /// Splits an effect string on the full-width colon that LoadStudentUnionTask puts between name
    /// and value: "人脉：2" returns "人脉" with value 2. A string without that colon throws on the
    /// index, and a non-integer value throws in int.Parse.
    /// </summary>
    public static string CheckEffect(string effect, out int value)
    {
        string[] strings = Regex.Split(effect, "：");

        Debug.Log(effect);
        Debug.Log(strings[1]);
        Debug.Log(strings[0]);
        value = int.Parse(strings[1]);
        return strings[0];
    }

    /// <summary>
    /// Reads every Task element. A missing child element, an unknown department name, or a
    /// non-numeric Level, Day or ActionPoint makes the load throw.
    /// </summary>
    private void LoadStudentUnionTask()
    {

        XmlDocument xmlDoc = InteractiveManager.Instance.LoadXml("StudentUnionTaskSetting");

        XmlNodeList xmlNodeList = xmlDoc.SelectNodes("descendant::Task");

        foreach (XmlNode item in xmlNodeList)
        {
            XmlElement element = (XmlElement)item;

            //获取属性的值

            //获取名字
            string name = element.GetAttribute("Name");

            //获取部门
            StudentUnionDepartment studentUnionDepartment = (StudentUnionDepartment)Enum.Parse(typeof(StudentUnionDepartment), item.SelectSingleNode("descendant::StudentUnionDepartment").InnerText);

            //获取级别
            int level = int.Parse(item.SelectSingleNode("descendant::Level").InnerText);

            //获取天数
            string dayStr = item.SelectSingleNode("descendant::Day").InnerText;
            // Day text picks the list: "Random" or "Character" keep day at 0. Any other text must
            // be a number and makes a fixed-day task for that day.
            TaskType taskType = TaskType.Random;
            int day = 0;
            if (dayStr == "Random")
            {
                taskType = TaskType.Random;
            }
            else if (dayStr == "Character")
            {
                taskType = TaskType.Character;
            }
            else
            {
                taskType = TaskType.Fix;
                day = int.Parse(dayStr);
            }

            // Each child element of Effects becomes "tag：text", so <贡献值>3</贡献值> gives "贡献值：3", the
            // form CheckEffect parses.
            XmlNodeList xmlNodeEffectList = item.SelectSingleNode("descendant::Effects").ChildNodes;

            List<string> effects = new List<string>();

            foreach (XmlNode node in xmlNodeEffectList)
            {
                string str = node.Name + "：" + node.InnerText;
                effects.Add(str);
            }

           
            bool isUrgent = bool.Parse(item.SelectSingleNode("descendant::IsUrgent").InnerText);

            string content = item.SelectSingleNode("descendant::Content").InnerText;

            string myWord = item.SelectSingleNode("descendant::Myword").InnerText;

            int actionPoint = int.Parse(item.SelectSingleNode("descendant::ActionPoint").InnerText);

            // Department decides which player attribute the task is tied to: 体育部 and 学术部 map to
            // 智商, 后勤部 to 记忆力, and 宣传部 and 文艺部 to 想象力. Any other department keeps 智商.
            角色属性名 propertiseName = 角色属性名.智商;

            switch (studentUnionDepartment)
            {
                case StudentUnionDepartment.体育部:
                    propertiseName = 角色属性名.智商;
                    break;
                case StudentUnionDepartment.后勤部:
                    propertiseName = 角色属性名.记忆力;
                    break;
                case StudentUnionDepartment.学术部:
                    propertiseName = 角色属性名.智商;
                    break;
                case StudentUnionDepartment.宣传部:
                    propertiseName = 角色属性名.想象力;
                    break;
                case StudentUnionDepartment.文艺部:
                    propertiseName = 角色属性名.想象力;
                    break;
                default:
                    break;
            }

           

            OfficeTask officeTask = new OfficeTask(name, content, studentUnionDepartment, effects, actionPoint, level, taskType, day, isUrgent,myWord,propertiseName);

            // The task goes into exactly one list, keyed by its type.
            switch (officeTask.GetTaskType)
            {
                case TaskType.Character:
                    CharacterTaskList.Add(officeTask);
                    break;
                case TaskType.Fix:
                    FixDayTaskList.Add(officeTask);
                    break;
                case TaskType.Random:
                    RandomTaskList.Add(officeTask);
                    break;
                default:
                    break;
            }
        }
    }


    /// <summary>
    /// 移除对话
    /// </summary>
    public void RemoveDialogue(DisplayDialogueInfo info)
    {
        studentInformation.TodayDialogueList.Remove(info);
    }

    /// <summary>
    /// 天数过去
    /// </summary>
    public void DayGone()
    {
        // StudentInformation advances its own day before the new tasks are added.
        studentInformation.DayGone();
        ArrangeTodayTask();
    }

    /// <summary>
    /// Runs after a save, so the dialogue manager's day change happens only once saving is done.
    /// </summary>
    public void AfterDay()
    {
        officeDialougeManager.DayGone();
    }

    /// <summary>
    /// 安排每日工作
    /// </summary>
    private void ArrangeTodayTask()
    {
        // No tasks are arranged on day 1 of the first school year.
        if (GameManager.Instance.CurrentSchoolYear.Equals(SchoolYear.第一学年))
        {
            if (Timer.Instance.GetDay == 1)
            {
                return;
            }
        }


        // Every fixed task whose day equals today's day is added, and several may match.
        foreach (OfficeTask task in FixDayTaskList)
        {
            if (task.GetTaskDay == Timer.Instance.GetDay)
            {
                DisplayTask displayTask = new DisplayTask(task);
                studentInformation.AddTodayTask(displayTask);
            }
        }

        // At most one random task is added per day, chosen uniformly, since Random.Range with ints
        // excludes the upper bound.
        if (RandomTaskList.Count > 0)
        {
            DisplayTask randomTask = new DisplayTask(RandomTaskList[UnityEngine.Random.Range(0, RandomTaskList.Count)]);
            studentInformation.AddTodayTask(randomTask);
        }

        // Scans all of TodayTaskList, not just the tasks added above, and only ever sets the
        // urgent flag to true here.
        foreach (DisplayTask item in studentInformation.TodayTaskList)
        {
            if (item.task.GetIsUrgent)
            {
                studentInformation.TodayHasURgent = true;
            }
        }
    }

    /// <summary>
    /// 增加一份工作
    /// </summary>
    /// <param name="WorkName"></param>
    public void AddWork(string WorkName)
    {
        Debug.Log("AddWordk");
        // Only the first character task with a matching name is added; if no name matches, nothing
        // is added.
        foreach (OfficeTask task in CharacterTaskList)
        {
            Debug.Log("遍历");

            if (task.GetTaskName == WorkName)
            {
                DisplayTask displayTask = new DisplayTask(task);
                studentInformation.AddTodayTask(displayTask);
                break;
            }
        }
    }

    /// <summary>
    /// 初始化办公室对话管理器
    /// </summary>
    public void 初始化()
    {
        officeDialougeManager.初始化();
    }

    public void LoadGame()
    {
        // Sends the 班主任 message before running 初始化.
        officeDialougeManager.Send班主任Message();
        officeDialougeManager.初始化();
    }
}
