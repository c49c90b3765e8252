/*
 * Shows one subject's details. It clears the texts, writes the name vertically one character per
 * line, then fills difficulty, credit, mastery, expected exam score, sign-ins, the usual grade and
 * the overall estimate with its level.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubjectDisplay : MonoBehaviour
{
    public Text SubjectName;
    public Text Difficulty;
    public Text Credit;
    public Text MasterLevel;
    public Text ExamExpect;
    public Text SignInTimes;
    public Text NomalGrade;
    public Text TotalExpect;


    void ClearAllText()
    {
        SubjectName.text = string.Empty;
        Difficulty.text = string.Empty;
        Credit.text = string.Empty;
        MasterLevel.text = string.Empty;
        ExamExpect.text = string.Empty;
        SignInTimes.text = string.Empty;
        // TotalExpect is not cleared here; ShowSubject always overwrites it.
        NomalGrade.text = string.Empty;
    }

    /// <summary>
    /// 显示学科内容
    /// </summary>
    /// <param name="subject"></param>
    public void ShowSubject(Subject subject)
    {
        ClearAllText();
        string name = subject.GetSubjectName;
        Debug.Log(subject.GetSubjectName);
        for (int i = 0; i < name.Length; i++)
        {
            // A newline follows every character except the last, so a three-character name gives
            // three lines with no trailing break.
            if (i!=name.Length-1)
            {
                SubjectName.text += name.Substring(i, 1)+ '\n';
            }
            else
            {
                SubjectName.text += name.Substring(i, 1);
            }
            
        }
        Difficulty.text = "难度：" + subject.GetDifficulty;
        Credit.text = subject.GetCredit+"学分";
        float value =(float)System.Math.Round(subject.GetMasteryLevel, 1);
        MasterLevel.text = "学科掌握度：" + value + "%";
        ExamExpect.text = "预期考试成绩：" + subject.ExamExpect();
        SignInTimes.text = "签到次数：" + subject.GetSignInTimes;
        // Each sign-in is worth 3.34 points, truncated, so 30 sign-ins give (int)100.2 = 100.
        NomalGrade.text = "平时成绩：" + (int)(subject.GetSignInTimes * 3.34f);
        string Level = string.Empty;
        // TotalExpect returns the score text and writes the level through the ref argument.
        string ResultStr = subject.TotalExpect(ref Level);
        TotalExpect.text = "总评分预估：" + ResultStr + "   评级：" + Level;
    }

}
