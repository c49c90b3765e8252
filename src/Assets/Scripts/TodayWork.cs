/*
 * Each frame shows how many tasks remain in TodayTaskList and how many of them are urgent,
 * recounting the urgent ones from scratch.
 */
using UnityEngine;
using UnityEngine.UI;
public class TodayWork : MonoBehaviour
{
    public Text TotalWorks;
    public Text UrgentWorks;

    private void Update()
    {
        TotalWorks.text = "今日剩余工作：" + GameManager.Instance.officeManager.studentInformation.TodayTaskList.Count.ToString();
        int count = 0;
        foreach (DisplayTask item in GameManager.Instance.officeManager.studentInformation.TodayTaskList)
        {
            if (item.task.GetIsUrgent == true)
            {
                count++;
            }
        }
        UrgentWorks.text = "剩余紧急工作：" + count.ToString();
    }
}
