/*
 * Shows SubjectManager's credit-weighted grade point each time this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubjectTable : MonoBehaviour
{
    public Text TotalGradePoint;

    void OnEnable()
    {
        TotalGradePoint.text = "各学期总绩点" + SubjectManager.Instance.CaculateTotalGradePoint().ToString();
    }
}
