/*
 * Sets up one row of the course list: SetSubject shows the name without a remove button and leaves
 * course untouched, while SetCourse also stores the course and shows the button.
 */
using UnityEngine;
using UnityEngine.UI;

//我的课程中的一行：必修课不可移除，选修课可移除
public class MySelectCourse : MonoBehaviour
{
    public Course course;
    public Text CourseName;
    public Button RemoveButton;

    public void SetSubject(Subject subject)
    {
        CourseName.text = "课程：" + subject.GetSubjectName;
        RemoveButton.gameObject.SetActive(false);
    }

    public void SetCourse(Course course)
    {
        this.course = course;
        CourseName.text = "课程：" + course.GetSubjectName;
        RemoveButton.gameObject.SetActive(true);
    }
}
