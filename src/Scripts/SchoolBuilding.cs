/*
 * Schedules classes in two ways. Academy draws one lesson per day, weighted by priority.
 * TeachingBuilding builds a whole semester sequence in which each subject appears a fixed number
 * of times in random order, then hands out one entry per day.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 学院，按优先级随机安排每日课程
/// </summary>
public class Academy
{
    public string AcademyName;
    public bool IsTodayHaveLesson;
    public Lessons TodayLesson;
    public bool HadLearnedLessonToday;
    public List<Lessons> LessonsList = new List<Lessons>();

    /// <summary>
    /// 根据优先级随机选出今日课程
    /// </summary>
    public void ArrangeTodayLesson()
    {
        // This is the fallback pick if no roll matches; an empty LessonsList makes this index
        // throw.
        TodayLesson = LessonsList[0];
        int totalPriority = 0;
        foreach (var lesson in LessonsList)
        {
            totalPriority += lesson.priority;
        }
        // Weighted draw, for example: priorities 1, 3 and 6 give a total of 10. A roll of 5 passes
        // the first (5>1, roll becomes 4), passes the second (4>3, roll becomes 1) and picks the
        // third.
        int roll = Random.Range(1, totalPriority + 1);
        foreach (var lesson in LessonsList)
        {
            if (roll <= lesson.priority)
            {
                TodayLesson = lesson;
                break;
            }
            roll -= lesson.priority;
        }
    }
}

/// <summary>
/// 计算机学院，包含所有的学科与教学楼
/// </summary>
public class TeachingBuilding
{
    public Subject TodaySubject;
    public bool IsTodayHaveLesson;
    int schoolDay;
    public List<Subject> SubjectClassScheduleThisSemester = new List<Subject>();
    public bool HadLearnedLessonToday;

    /// <summary>
    /// 安排课程，打乱成序列
    /// </summary>
    /// <param name="SubjectThisSemester"></param>
    public void ArrangeSubjectLesson(List<Subject> SubjectThisSemester,int times)
    {
        // Slots are first filled with the first subject so that every index exists before random
        // assignment; entries are appended to the list.
        int ScheduleNum = SubjectThisSemester.Count * times;
        List<int> openSlots = new List<int>();
        for (int i = 0; i < ScheduleNum; i++)
        {
            openSlots.Add(i);
            SubjectClassScheduleThisSemester.Add(SubjectThisSemester[0]);
        }
        foreach (var subject in SubjectThisSemester)
        {
            for (int i = 0; i < times; i++)
            {
                // Each copy of a subject takes a random free slot, which is then removed. With 3
                // subjects and times 2, the six slots hold each subject exactly twice.
                int slotIndex = Random.Range(0, openSlots.Count);
                SubjectClassScheduleThisSemester[openSlots[slotIndex]] = subject;
                openSlots.Remove(openSlots[slotIndex]);
            }
        }
    }

    /// <summary>
    /// 每过一天，将本日课程安排给TodaySubject
    /// </summary>
    public void ArrangeTodayLesson()
    {
        // schoolDay advances only while entries remain; past the end, TodaySubject keeps its last
        // value.
        if (schoolDay < SubjectClassScheduleThisSemester.Count)
        {
            TodaySubject = SubjectClassScheduleThisSemester[schoolDay];
            schoolDay++;
        }
        
    }

    
}
