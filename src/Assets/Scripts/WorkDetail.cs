/*
 * Fills the task detail panel from an OfficeTask and wires its button to the action the caller
 * passes in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class WorkDetail : MonoBehaviour
{
    public Text Title;
    public Text Content;
    public WorkRewardArea RewardArea;
    public GameObject IsUrgent;
    public Text ActionConsum;       //行动要求

    public Button Btn;

    public Text InfluencePropertise;//影响属性

    public void SetWorkDetailPanel(OfficeTask task,Action action)
    {

        Title.text = task.GetTaskName;
        

        // Two full-width spaces indent the first line of the content.
        Content.text = "　　" + task.GetTaskContenT;
        
        // For one task name, two PackageFor builds replace the title and content with
        // build-specific text.
        if (task.GetTaskName=="校运动会即将开始"&&GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
        {
            Title.text = "好游快爆诚邀校园大使";
            Content.text = "　　《好游快爆》近期将赴贵校开展校园招聘，为了更好地宣传品牌，现诚招一名校园形象大使，希望认真负责，形象佳，热心肠。有重酬。";
        }
        else if (task.GetTaskName == "校运动会即将开始" && GameManager.Instance.packageFor.Equals(PackageFor.For4399))
        {
            Title.text = "4399游戏盒诚邀校园大使";
            Content.text = "　　为了更好地宣传游戏盒品牌，现诚招一名校园形象大使，负责在校内一起推广精品游戏，希望认真负责，形象佳，热心肠。有重酬。";
        }

        ActionConsum.text = "行动力：" + task.GetActionConsum.ToString();
        if (task.GetIsUrgent == true)
        {
            IsUrgent.gameObject.SetActive(true);
        }
        else
        {
            IsUrgent.gameObject.SetActive(false);
        }

        // The reward area is built from the task's "name：value" effect strings.
        RewardArea.SetWorkRewardArea(task.GetTaskEffects);

        // Removing the old listeners first keeps repeated opens from running several actions on
        // one click.
        Btn.onClick.RemoveAllListeners();
        Btn.onClick.AddListener(()=> 
        {
            action.Invoke();
        });
        // Shows GetTaskMultiple() plus 1, so a multiple of 0.5 shows as 1.5.
        InfluencePropertise.text = "（奉献度、人脉受魅力值加成：" + (GameManager.Instance.GetTaskMultiple() + 1f).ToString() + "倍）";
    }

    public void CloseThis()
    {
        SoundManager.Instance.PlayGameClickSound();
        // Only plays the scale-out animation; the panel is not deactivated here.
        StartCoroutine(GetComponent<UIAnimation>().ScaleOut(0.2f));
    }
}
