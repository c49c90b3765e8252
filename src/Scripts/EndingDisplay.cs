/*
 * Fills one ending card from an Endding. An achieved ending shows its name, a picture loaded from
 * Resources by that name, and the achieved marker. An unachieved one shows a placeholder and its
 * requirement instead.
 */
using UnityEngine;
using UnityEngine.UI;
public class EndingDisplay : MonoBehaviour
{
    public Text EndingText;
    public Image EnddingImg;
    public GameObject EndingRequirement;
    public GameObject AchiveSimbol;

    public void SetEndingDisplay(Endding endding)
    {
        if (endding.IsEnddingAchived)
        {
            EnddingImg.sprite = Resources.Load<Sprite>("Enviroment/Others/EnddingPic/" + endding.EnddingName);
            EndingText.text = endding.EnddingName;
            EndingRequirement.gameObject.SetActive(false);
            AchiveSimbol.gameObject.SetActive(true);
        }
        else
        {
            EnddingImg.sprite = null;
            EndingText.text = "？？？？？";
            EndingRequirement.gameObject.SetActive(true);
            EndingRequirement.GetComponentInChildren<Text>().text = "达成要求：" + endding.EnddingRequirment;
            AchiveSimbol.gameObject.SetActive(false);
        }
    }
}
