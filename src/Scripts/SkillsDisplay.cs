/*
 * On enable, hides every label, then fills labels in order for each player skill above zero,
 * writing the name on the label and the value on its second child Text.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class SkillsDisplay : MonoBehaviour
{
    public List<Text> SkillDisplayList = new List<Text>();

    private void OnEnable()
    {
        foreach (var item in SkillDisplayList)
        {
            if (item.gameObject.activeSelf)
            {
                item.gameObject.SetActive(false);
            }
        }
        int counter = 0;
        foreach (var skill in Player.Instance.SkillList)
        {
            if (skill.SkillValue >0)
            {
                SkillDisplayList[counter].gameObject.SetActive(true);
                SkillDisplayList[counter].text = skill.SkillName.ToString();
                // Index 1 is used because GetComponentsInChildren returns the label's own Text
                // first.
                SkillDisplayList[counter].GetComponentsInChildren<Text>()[1].text = skill.SkillValue.ToString();
                counter++;
            }
            
        }


    }
}
