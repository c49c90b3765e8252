/*
 * Course selection screen. Each time it is enabled it rebuilds both panels: the required semester
 * subjects go in the player's panel, and every course of the current school year goes in the
 * choice panel. Choosing a course adds it to a temporary list capped at three, with a removable
 * entry in the player's panel. Comfirm copies exactly three choices into SubjectManager and closes
 * the screen.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class SelcectCourseSystem : MonoBehaviour {

    /// <summary>
    /// Electives picked in this session; they reach SubjectManager only through Comfirm.
    /// </summary>
    private List<Course> TemSelectCourseList = new List<Course>();

    public MyCourseTaskBar MycoursePanel;
    public MyCourseTaskBar SelectCoursePanel;

    public SelectCourseDisplay selectCourseDisplay;
    public MySelectCourse mySelectCourse;

    public Text SelectCourseText;

    private int MyCourseNum;


    private List<Course> AvailableCourseList = new List<Course>();

    private void OnEnable()
    {
        // Runs every time the panel is shown, so unconfirmed picks from an earlier visit are
        // discarded.
        ReSetSelectSystem();
    }
    void ReSetSelectSystem()
    {
        TemSelectCourseList.Clear();
        AvailableCourseList.Clear();
        MycoursePanel.ClearItem();
        SelectCoursePanel.ClearItem();
        AddAllAvailableCourse();
        SetRequireCourse();
    }

    /// <summary>
    /// 添加计算机学院必修课
    /// </summary>
    void SetRequireCourse()
    {
        // No remove listener is attached to these required entries, unlike picked courses.
        foreach (var i in SubjectManager.Instance.SemesterSubjectList)
        {
            var select = Instantiate(mySelectCourse);
            select.SetSubject(i);
            MycoursePanel.AddItem(select.transform);
        }
    }

    /// <summary>
    /// 将可供本年级选择的课程添加进AvailableCourseList中
    /// </summary>
    public void AddAllAvailableCourse()
    {
        foreach (var i in SubjectManager.Instance.AllCourseList)
        {
            // Compares a course's level with the current school year's enum value. The Contains
            // check stops a course repeated in AllCourseList from being listed twice.
            if (i.GetCourseLevel==(int)GameManager.Instance.CurrentSchoolYear&& !AvailableCourseList.Contains(i))
            {
                AvailableCourseList.Add(i);
            }
        }
        foreach (var i in AvailableCourseList)
        {
            AddAvailableCourse(i);
        }
        
    }

    void AddAvailableCourse(Course course)
    {
        var select = Instantiate(selectCourseDisplay);
        select.SetCourse(course);
        // The listener reads select.course, which SetCourse stored, at click time.
        select.ChooseButton.onClick.AddListener(()=>
        {
            SelectCourse(select.course);
        });
        SelectCoursePanel.AddItem(select.transform);
    }

    public void AddMycourse()
    {
        var item = Instantiate(Resources.Load("Item")) as GameObject;
        item.transform.Find("Button").GetComponent<Button>().onClick.AddListener(() =>
        {
        });
        MycoursePanel.AddItem(item.transform);
    }

    private void SelectCourse(Course course)
    {
        SoundManager.Instance.PlayGameClickSound();
        // Checks run in order: a new course with room is added; a repeated course shows a warning;
        // otherwise three are already chosen.
        if (!TemSelectCourseList.Contains(course)&&TemSelectCourseList.Count<3)
        {
            TemSelectCourseList.Add(course);
            UpdateSelectCourseText();
            var msc = Instantiate(mySelectCourse);
            msc.SetCourse(course);
            msc.RemoveButton.onClick.AddListener(() => {
                RemoveMycourse(msc);
            });
            MycoursePanel.AddItem(msc.transform);
            
        }
        else if (TemSelectCourseList.Contains(course))
        {
            MessageManager.Instance.ShowMessageImmediate("已经选了这门课啦！",MessageColor.Red);
        }
        else if (TemSelectCourseList.Count>=3)
        {
            MessageManager.Instance.ShowMessageImmediate("已经选了足够的课啦，不用再选了。", MessageColor.Red);
        }
    }

    private void RemoveMycourse(MySelectCourse msc)
    {
        SoundManager.Instance.PlayGameClickSound();
        // An entry whose course is no longer in the list is still removed from the panel.
        if (TemSelectCourseList.Contains(msc.course))
        {
            TemSelectCourseList.Remove(msc.course);
            UpdateSelectCourseText();
        }
        MycoursePanel.RemoveItem(msc.transform);
    }

    void UpdateSelectCourseText()
    {
        // The required courses count as a fixed 3 of the 6 slots, so two picks show 5/6.
        SelectCourseText.text= "已选课程"+(3+ TemSelectCourseList.Count) +"/6";
    }

    public void Comfirm()
    {
        SoundManager.Instance.PlayGameClickSound();
        if (TemSelectCourseList.Count==3)
        {
            // Replaces, rather than extends, the semester's previous selection.
            SubjectManager.Instance.SelectCourseThisSemester.Clear();
            foreach (var i in TemSelectCourseList)
            {
                SubjectManager.Instance.SelectCourseThisSemester.Add(i);
            }
            SubjectManager.Instance.CloseSelectCourseSystem();
            StartCoroutine(GetComponent<UIAnimation>().ScaleOut(0.2f));
        }
        else
        {
            // With one pick made, this asks for 2 more.
            MessageManager.Instance.ShowMessageImmediate("课没有够呢，还需要选" + (3-TemSelectCourseList.Count)+"门课", MessageColor.Red);
        }

        
    }

}
