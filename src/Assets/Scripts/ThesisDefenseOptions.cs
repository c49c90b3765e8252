/*
 * Fills a fixed set of answer buttons from a list of ThesisDefenseOption and reports the chosen
 * answer's correctness back to the ThesisDefense that created the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ThesisDefenseOptions : MonoBehaviour
{
    private ThesisDefense thesisDefense;
    private int optionIndex;

    public List<Button> ButtonList = new List<Button>();
    public void ShowOption(List<ThesisDefenseOption> Options, ThesisDefense thesisDefense)
    {
        this.thesisDefense = thesisDefense;
        optionIndex = 0;
        foreach (var item in ButtonList)
        {
            // Button i shows option i, prefixed with an OptionLetters enum name, so Options needs
            // at least as many entries as ButtonList.
            item.GetComponentInChildren<Text>().text = (OptionLetters)optionIndex + "、" + Options[optionIndex].OptionName;
            // Old listeners are removed so that a reused button reports only once per click.
            item.onClick.RemoveAllListeners();
            if (Options[optionIndex].IsTheRightChoose)
            {
                item.onClick.AddListener(() => { SetOptionInteractableFalse(); ClickOption(true); });
            }
            else
            {
                item.onClick.AddListener(() => { SetOptionInteractableFalse(); ClickOption(false); });
            }
            optionIndex++;
        }
    }

    void SetOptionInteractableFalse()
    {
        // Any click disables every button, so only one answer is reported per question.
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
