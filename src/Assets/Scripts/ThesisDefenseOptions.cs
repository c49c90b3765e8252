using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ThesisDefenseOptions : MonoBehaviour
{
    private ThesisDefense thesisDefense;
    private int i;

    public List<Button> ButtonList = new List<Button>();
    public void ShowOption(List<ThesisDefenseOption> Options, ThesisDefense thesisDefense)
    {
        this.thesisDefense = thesisDefense;
        i = 0;
        foreach (var item in ButtonList)
        {
            item.GetComponentInChildren<Text>().text = (OptionLetters)i + "、" + Options[i].OptionName;
            item.onClick.RemoveAllListeners();
            if (Options[i].IsTheRightChoose)
            {
                item.onClick.AddListener(() => { SetOptionInteractableFalse(); ClickOption(true); });
            }
            else
            {
                item.onClick.AddListener(() => { SetOptionInteractableFalse(); ClickOption(false); });
            }
            i++;
        }
    }

    void SetOptionInteractableFalse()
    {
        foreach (var item in ButtonList)
        {
            item.interactable = false;
        }
    }

    public void ClickOption(bool RightAndWrong)
    {
        thesisDefense.OptionClicked(RightAndWrong);
    }
}
