using UnityEngine.UI;
using UnityEngine;

public class SingleGradeContent : MonoBehaviour
{
    public Text StrText;
    public Text GradeText;

    public void SetSingleGradeContent(string str,bool IsShowGrade,int Grade)
    {
        StrText.text = str;
        if (IsShowGrade)
        {
            GradeText.gameObject.SetActive(true);
            GradeText.text = "+" + Grade + "Pt";
            
        }
        else
        {
            GradeText.gameObject.SetActive(false);
        }
    }
}
