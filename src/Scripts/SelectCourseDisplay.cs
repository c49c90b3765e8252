/*
 * Fills one course card in the choice list with the name, credit, reward text and one badge per
 * property the course depends on. ChooseButton is wired by the caller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectCourseDisplay : MonoBehaviour
{
    public Course course;
    public Text CourseName;

    public Text IsRequireOrNot;

    public Text Difficulty;

    public List<GameObject> BestPropertise;
    public Text PropertiseReward;

    public Button ChooseButton;

    public void SetCourse(Course course)
    {
        this.course = course;
        CourseName.text = "课程：" + course.GetSubjectName;

        Difficulty.text = "学分：" + course.GetDifficulty.ToString();

        //寻找最佳属性
        foreach (var item in BestPropertise)
        {
            // Every badge is hidden first; then the first N are shown, one per dependent property,
            // in list order.
            item.SetActive(false);
        }
        int i = 0;
        foreach (var item in course.DenpentPropertiseList)
        {
            BestPropertise[i].SetActive(true);
            BestPropertise[i].GetComponentInChildren<Text>().text = item.propertyName.ToString() + "：" + item.value;
            i++;
        }
        PropertiseReward.text = course.GetSubjectRewardStr();
    }
}
