/*
 * Fills a task card with the task's name and urgency mark and routes the card's click to the given
 * action.
 */
using System;

using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
public class WorkPaper : MonoBehaviour
{
    [HideInInspector]
    public DisplayTask displayTask;
    public Text TaskName;
    public GameObject IsUrgent;
    Button Btn;

    public void SetWorkPaper(DisplayTask displayTask, Action action)
    {
        this.displayTask = displayTask;
        TaskName.text = this.displayTask.task.GetTaskName;
        // For two PackageFor values, one specific task title is shown as a different display text;
        // the task itself keeps its name.
        if (displayTask.task.GetTaskName == "校运动会即将开始" && GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
        {
            TaskName.text = "好游快爆诚邀校园大使";
        }
        else if (displayTask.task.GetTaskName == "校运动会即将开始" && GameManager.Instance.packageFor.Equals(PackageFor.For4399))
        {
            TaskName.text = "4399游戏盒诚邀校园大使";
        }

        if (this.displayTask.task.GetIsUrgent)
        {
            IsUrgent.gameObject.SetActive(true);
        }
        else
        {
            IsUrgent.gameObject.SetActive(false);
        }
        Btn = GetComponent<Button>();
        // Clearing first keeps a reused card from also firing the action of a task it showed
        // earlier.
        Btn.onClick.RemoveAllListeners();
        Btn.onClick.AddListener(
            () =>
            {
                action.Invoke();
            }
            );
    }
}
