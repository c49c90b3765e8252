/*
 * Shows a total grade with a Pt suffix and turns the new-record image on or off to match the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalGrade : MonoBehaviour
{
    public Text TotalGradeText;
    public Image NewRecordImg;
    public UIAnimation ComfirmText;
    public UIAnimation Seal;

    public void SetTotalGrade(int totalGrade, bool IsTheNewRecord)
    {
        TotalGradeText.text = totalGrade.ToString() + "Pt";
        if (IsTheNewRecord)
        {
            NewRecordImg.gameObject.SetActive(true);
        }
        else
        {
            NewRecordImg.gameObject.SetActive(false);
        }
    }
}
