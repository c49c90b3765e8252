/*
 * Labels each button in order from a title list and attaches the same callback to all of them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonPanel : MonoBehaviour
{
    public List<Button> ButtonList = new List<Button>();

    public void SetButtonPanel(List<string> ButtonTitleList,System.Action OptionAction)
    {
       
        int index = 0;
        foreach(var button in ButtonList)
        {
            // The title list needs at least as many entries as ButtonList, or indexing it throws.
            button.GetComponentInChildren<Text>().text = ButtonTitleList[index];

            button.onClick.AddListener(delegate ()
            {

                OptionAction();

            });

            index++;
        }   


    }



}
