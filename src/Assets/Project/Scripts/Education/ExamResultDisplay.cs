/*
 * Fills one exam-result row from a Subject: its name, a one-character required or elective mark,
 * its score and the result of GetSubjectRate.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExamResultDisplay : MonoBehaviour
{
    public Text SubjectName;
    public Text SubjectType;
    public Text SubjectScore;
    public Text SubjecRank;

    public void SetResultDisplay(Subject subject)
    {
        SubjectName.text = subject.GetSubjectName;
        switch (subject.GetSubjectType)
        {
            case global::SubjectType.必修课:
                SubjectType.text = "必";
                break;
            case global::SubjectType.选修课:
                SubjectType.text = "选";
                break;
            // Any other subject type leaves the type text as the prefab set it.
            default:
                break;
        }
        SubjectScore.text = subject.GetScore.ToString();
        SubjecRank.text = subject.GetSubjectRate().ToString();
    }
}
