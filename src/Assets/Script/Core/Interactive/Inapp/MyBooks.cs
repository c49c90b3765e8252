/*
 * Rebuilds the study list each time the panel is enabled: required subjects first, then this
 * semester's selected courses. Clicking a row's button passes that row to currentArrangeSubjects,
 * and RemoveSubjectStudy later finds the row by its subject.
 */
using System.Collections.Generic;
using UnityEngine;

//书本面板：列出本学期的必修课和选修课，供安排今天的学习
public class MyBooks : MonoBehaviour
{
    public ArrangeSubject ArrangeSubjectPrefabs;
    public MyCourseTaskBar Content;
    public CurrentArrangeSubjects currentArrangeSubjects;

    private List<ArrangeSubject> ArrangeSubjectList = new List<ArrangeSubject>();

    private void OnEnable()
    {
        // Clearing both the content and the list on every enable keeps rows from piling up.
        Content.ClearItem();
        ArrangeSubjectList.Clear();
        foreach (Subject subject in SubjectManager.Instance.SemesterSubjectList)
        {
            AddArrangeSubject(subject);
        }
        foreach (Course course in SubjectManager.Instance.SelectCourseThisSemester)
        {
            AddArrangeSubject(course);
        }
    }

    void AddArrangeSubject(Subject subject)
    {
        ArrangeSubject arrangeSubject = Instantiate(ArrangeSubjectPrefabs);
        arrangeSubject.SetSubject(subject);
        arrangeSubject.ArrangeThisSubjectButton.onClick.AddListener(() =>
        {
            currentArrangeSubjects.AddArrangeSubject(arrangeSubject);
        });
        Content.AddItem(arrangeSubject.transform);
        ArrangeSubjectList.Add(arrangeSubject);
    }

    public void RemoveSubjectStudy(Subject subject)
    {
        // Find returns null for a subject without a row, and the call then throws.
        ArrangeSubjectList.Find(a => a.ThisSubject == subject).减少一次本次学习预期进度();
    }
}
