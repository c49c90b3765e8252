/*
 * Serializable save snapshot of subject state: subject lists by status, all, passed and chosen
 * courses, theses, the thesis in progress and every exam result.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 学科管理的存档数据
/// </summary>
[System.Serializable]
public class SubjectManagerSaver
{
    public List<Subject> SubjectList;
    public List<Subject> SemesterSubjectList;

    public List<Course> AllCourseList;
    public List<Course> PassCourseList;

    /// <summary>
    /// 这学期的课程
    /// </summary>
    public List<Course> SelectCourseThisSemester;

    public List<Thesis> ThesisList;
    public List<Subject> FinishSubjectList;
    public List<Subject> SubjectThatNoPass;

    /// <summary>
    /// 记录玩家当前写的论文
    /// </summary>
    public SelectedThesis selectedThesis;

    public List<ExamResult> ExamResultList;
}
