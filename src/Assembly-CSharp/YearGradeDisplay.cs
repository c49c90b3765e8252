/*
 * Hides the grade texts when the displayed school year is the current one or later, comparing the
 * two SchoolYear values as integers; for earlier years the texts are left as they were.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YearGradeDisplay : MonoBehaviour
{
    public SchoolYear Year;

    public Text SchoolYear;

    public List<Text> TextList = new List<Text>();

 
    private void OnEnable()
    {
        SetYearGradeDisplay();
    }

    private void SetYearGradeDisplay()
    {
        int DisplayedYear = (int)Year;
        int CurYear = (int)GameManager.Instance.CurrentSchoolYear;
        if (DisplayedYear < CurYear)
        {
          
        }
        else
        {
            foreach(Text text in TextList)
            {
                text.gameObject.SetActive(false);
            }
        }
    }

}
