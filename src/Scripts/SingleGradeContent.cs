/*
 * One result line: it sets the sentence, then shows the grade as "+N Pt" (for example 12 gives
 * "+12Pt") when IsShowGrade is true, and hides it otherwise.
 */
using UnityEngine.UI;
using UnityEngine;

public class SingleGradeContent : MonoBehaviour
{
    public Text StrText;
    public Text GradeText;

    public void SetSingleGradeContent(string sentence,bool IsShowGrade,int Grade)
    {
        StrText.text = sentence;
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
