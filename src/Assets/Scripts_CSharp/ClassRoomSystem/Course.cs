/*
 * Course is a Subject that also records its level, the names of the courses that follow it, and
 * the course tree it belongs to.
 */
using System.Collections.Generic;
using UnityEngine;

//这是按照课程建立的信息类，课程是科目中的一种

[System.Serializable]
public class Course : Subject
{
    private int CourseLevel;
    private List<string> AfterCourseList = new List<string>();
    private string CourseTreeName;

    /// <summary>
    /// Passes the shared subject data to Subject, then stores the course fields, with IsPass set
    /// from isPass. The given list is stored as is, so GetAfterCourseList returns that same list
    /// and changes made through either reference show in both.
    /// </summary>
    public Course(string SubjectName, SubjectType subjectType, int credit, int Semester,
       int difficulty, List<PropertiseAndValue> DenpentPropertiseList,
        List<PropertiseAndValue> FinishPropertiseReward, string finishWord, List<PropertiseAndValue> EachStudyFinishReward,
        int courseLevel,  bool isPass,   List<string> afterCourseList, string courseTreeName)
        : base( SubjectName,  subjectType, credit, Semester,
       difficulty, DenpentPropertiseList, FinishPropertiseReward, finishWord,EachStudyFinishReward)
    {
        CourseLevel = courseLevel;
        IsPass = isPass;
        AfterCourseList = afterCourseList;
        CourseTreeName = courseTreeName;
    }

    public int GetCourseLevel
    {
        get
        {
            return CourseLevel;
        }
    }

    public List<string> GetAfterCourseList
    {
        get
        {
            return AfterCourseList;
        }
    }

    public string GetCourseTreeName
    {
        get
        {
            return CourseTreeName;
        }
    }

}
