/*
 * Shows a published project's score, downloads and income, and runs a paid maintenance action on
 * it. SetThis copies the project's figures into the text fields. MaintainProject spends action
 * points and raises the cover while the long action runs. Its callback then applies the stat
 * losses, rolls for success, reports the result, refreshes the figures through SetThis and lowers
 * the cover.
 */
using UnityEngine;
using UnityEngine.UI;

public class Afterpubnishment : MonoBehaviour {
    public ZCodeProject project;

    public Text TotalPoint;
    public Text LastDayDownload;
    public Text LastDayIncome;

    public Text TotalDownload;
    public Text TotalIncome;

    [Header("维护的行动力消耗")]
    public int DebugActionPoint;
    [Header("维护的心情损失")]
    public int DebugHapinessLose;
    [Header("维护的健康损失")]
    public int DebughealthLose;
    [Header("维护成功率")]
    public float DebugSuccessRate;

    public GameObject Cover;

    public void SetThis(ZCodeProject zCodeProject) {
        project = zCodeProject;
        // The score is code points plus design points, so 30 and 20 show as "50Pt".
        TotalPoint.text = (project.GetCodePoint + project.GetDesignPoint)+"Pt";
        LastDayDownload.text = project.GetLastDayDownload.ToString();
        LastDayIncome.text = project.GetLastDayIncome.ToString();
        TotalDownload.text = project.GetTotalDownload.ToString();
        TotalIncome.text = project.GetTotalIncome.ToString();
        Cover.gameObject.SetActive(false);
    }
    public void MaintainProject() {
        // With too few action points nothing happens: no cover, no cost and no message.
        if (Timer.Instance.IsActionPointEnough(DebugActionPoint)) {
            Cover.SetActive(true);
            Timer.Instance.ActionPointComsume(DebugActionPoint);
            Timer.Instance.ActionPointComsumeLong(() => {
                Player.Instance.playerPropertise.HappinessLoseInfix(DebugHapinessLose);
                Player.Instance.playerPropertise.HealthLose(DebughealthLose);
                // Random.value lies in 0..1, so a rate of 0.3 succeeds about three times in ten,
                // and a rate of 0 or below never succeeds.
                if (Random.value< DebugSuccessRate) {
                    project.MaintainSuccess();
                    DialogueManager.Instance.SayWordAndEventOccur("似乎找到了一些可以改进的地方，代码的运行效率更高了。；真是不容易。", "你维护代码获得了一些成效，软件总分提高了。");
                }
                else {
                    DialogueManager.Instance.SayWordAndEventOccur("明明感觉有很大的提升空间，却没找到地方下手。。。；好郁闷。", "你维护代码没有获得成效。");
                }
                SetThis(project);
                Cover.SetActive(false);
            }, "维护中");
        }
    }
}
