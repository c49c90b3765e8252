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
        ArrangeSubject tem = Instantiate(ArrangeSubjectPrefabs);
        tem.SetSubject(subject);
        tem.ArrangeThisSubjectButton.onClick.AddListener(() =>
        {
            currentArrangeSubjects.AddArrangeSubject(tem);
        });
        Content.AddItem(tem.transform);
        ArrangeSubjectList.Add(tem);
    }

    public void RemoveSubjectStudy(Subject subject)
    {
        ArrangeSubjectList.Find(a => a.ThisSubject == subject).减少一次本次学习预期进度();
    }
}
