/*
 * Each time it is enabled, sets the grade label to the undergraduate year matching the current
 * school year. Any other year value leaves the previous text in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseInfoDisplay : MonoBehaviour {
    public Text Grade;
    public Text Majoy;

    private void OnEnable()
    {
        switch (GameManager.Instance.CurrentSchoolYear) {
            case SchoolYear.第一学年:
                Grade.text = "本科一年级";
                break;
            case SchoolYear.第二学年:
                Grade.text = "本科二年级";
                break;
            case SchoolYear.第三学年:
                Grade.text = "本科三年级";
                break;
            case SchoolYear.第四学年:
                Grade.text = "本科四年级";
                break;
        }
    }
}
