/*
 * Option box that, after filling its options, makes each active option's click also destroy the
 * whole box, and then shows it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewOptionBox : OptionBox
{
    public void SetNewOptionBox(List<OptionInfo> OptionInfoList)
    {
        InitialOption(OptionInfoList);
        foreach (var item in OptionList)
        {
            if (item.gameObject.activeSelf)
            {
                item.GetComponent<Button>().onClick.AddListener(() => Destroy(gameObject));
            }
        }
        Show();
    }
}
