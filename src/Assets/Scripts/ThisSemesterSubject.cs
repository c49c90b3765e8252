using UnityEngine;
using UnityEngine.UI;

//學期成績顯示类
public class ThisSemesterSubject : MonoBehaviour
{
    public Text SubjectHandle;
    public Text SubjectDificuty;
    public Text SubjectCredit;

    public void SetSemesterSubject(int handle, int difficuty, int credit)
    {
        SubjectHandle.text = handle + "%";
        SubjectDificuty.text = "难度:" + (difficuty + 1);
        SubjectCredit.text = "学分:" + credit;
    }
}
