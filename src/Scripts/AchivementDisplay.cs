/*
 * Fills one achievement row: name and text go into two labels, and the symbol shows only when
 * AchivementActiveself is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchivementDisplay : MonoBehaviour
{
    public Text AchivementName;
    public Text AchivementDescript;
    public GameObject AchiveSimbol;

    public void SetAchivementDisplay(Achivement achivement)
    {
        AchivementName.text = achivement.AchivementName;
        AchivementDescript.text = achivement.AchivementStr;
        AchiveSimbol.SetActive(achivement.AchivementActiveself);
    }
}
