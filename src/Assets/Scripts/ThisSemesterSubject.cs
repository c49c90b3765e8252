/*
 * Formats one subject row: mastery as a percentage, difficulty shifted by one so that a stored 0
 * shows as 1, and the credit count.
 */
using UnityEngine;
using UnityEngine.UI;

//學期成績顯示类
public class ThisSemesterSubject : MonoBehaviour
{
    public Text SubjectHandle;
    public Text SubjectDificuty;
    public Text SubjectCredit;

    public void SetSemesterSubject(int handle, int difficulty, int credit)
    {
        SubjectHandle.text = handle + "%";
        SubjectDificuty.text = "难度:" + (difficulty + 1);
        SubjectCredit.text = "学分:" + credit;
    }
}
