/*
 * Runs the work board: OpenWorkPanel lays today's tasks onto WorkPaper slots, clicking a paper
 * opens WorkDetail, and the detail button calls DoTask. DoTask spends action points, health and
 * happiness, then applies the effects and shows WorkResultPanel inside the callback given to
 * ActionPointComsumeLong. The same panel also hosts the promotion result and the student info
 * panel, and each of those paths activates this object first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorkPanel : MonoBehaviour
{
    public List<WorkPaper> WorkPaperList;//WorkPaperList

    public WorkDetail DetailPanel;//工作详细面板

    public UIAnimation WorkTable;//工作表格

    public WorkResultPanel workResultPanel;//工作结果面板

    public StudentInfoPanel studentInfoPanel;

    public  GameObject NoWorks;

    public void OpenWorkPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        gameObject.SetActive(true);

        int i = 0;


        // Every paper is hidden first so that slots from a previous opening don't stay visible.
        foreach (WorkPaper item in WorkPaperList)
        {
            item.gameObject.SetActive(false);
        }

        if (GameManager.Instance.officeManager.studentInformation.TodayTaskList.Count == 0)
        {
            NoWorks.SetActive(true);
        }
        else
        {
            NoWorks.SetActive(false);
            // Tasks fill the papers in list order, so WorkPaperList needs at least as many entries
            // as TodayTaskList has tasks.
            foreach (DisplayTask task in GameManager.Instance.officeManager.studentInformation.TodayTaskList)
            {
                WorkPaperList[i].SetWorkPaper(task, () =>
                {
                    OpenWorkDetail(task);
                });

                WorkPaperList[i].gameObject.SetActive(true);
                i++;

            }
        }
        

        StartCoroutine(WorkTable.ScaleIn(0.2f));
    }

    public void CloseWorkPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        StartCoroutine(WorkTable.ScaleOut(0.2f));
        // Deactivating after 0.22 s lets the 0.2 s animation finish, since deactivation would stop
        // its coroutine.
        Invoke("CloseThis", 0.22f);
    }

    void CloseThis()
    {
        gameObject.SetActive(false);
    }

    private void OpenWorkDetail(DisplayTask task)
    {
        SoundManager.Instance.PlayGameClickSound();
        DetailPanel.gameObject.SetActive(true);
        StartCoroutine(DetailPanel.GetComponent<UIAnimation>().ScaleIn(0.2f));

        // The detail button runs DoTask for this same DisplayTask.
        DetailPanel.SetWorkDetailPanel(task.task, () =>
        {
            DoTask(task);
        });
    }

    public void CLoseWordDetailPanel()
    {
    }

    /// <summary>
    /// 当转年级的时候显示面板
    /// </summary>
    public void ShowCongraduationPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        gameObject.SetActive(true);
        workResultPanel.SetPromoteResult();
        StartCoroutine(workResultPanel.ShowUP());
    }

    public void ShowStudentInfoPanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        gameObject.SetActive(true);
        studentInfoPanel.ShowIn();
    }

    /// <summary>
    /// 处理工作
    /// </summary>
    /// <param name="task"></param>
    public void DoTask(DisplayTask task)
    {
        SoundManager.Instance.PlayGameClickSound();
        // With too few action points nothing happens.
        if (Timer.Instance.IsActionPointEnough(task.task.GetActionConsum))
        {

            // The task leaves TodayTaskList right away, before the timed action's callback runs,
            // so the counters drop at once.
            GameManager.Instance.officeManager.studentInformation.TodayTaskList.Remove(task);
           
            Timer.Instance.ActionPointComsume(task.task.GetActionConsum);
            // The health cost is ActionConsum divided by 25, rounded down, and the happiness cost
            // is twice that: 60 points cost 2 health and 4 happiness, and anything under 25 costs
            // neither.
            int healthConsume = task.task.GetActionConsum / 25;
            Player.Instance.playerPropertise.HealthLoseAndNoDisplay(healthConsume);
            Player.Instance.playerPropertise.HappinessLoseInfixAndNoDisplay(2 * healthConsume);
            Timer.Instance.ActionPointComsumeLong(() =>
            {
                CloseTableAndPaper();

                // Each effect string is passed to GameManager.DoNewTaskEffect in list order.
                foreach (string item in task.task.GetTaskEffects)
                {
                    GameManager.Instance.DoNewTaskEffect(item);
                }

                string UsedWord = task.task.GetMyWord;
                // One task gets a different spoken line in one PackageFor build.
                if (task.task.GetTaskName == "校运动会即将开始"&& GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
                {
                    UsedWord = "好游快爆真是个好平台，如果以后我也能在里面工作就好啦。";
                }

                // The result panel appears only after the spoken line is done.
                DialogueManager.Instance.SayMyWordAndDoSomething(UsedWord, () =>
                 {
                     workResultPanel.SetWorkResultPanel(task.task);
                     StartCoroutine(workResultPanel.ShowUP());
                 });
            }, "干活中");
        }
       
    }

    /// <summary>
    /// Shows the result panel for a task without doing it or charging anything.
    /// </summary>
    public void DisplayWorkResult(OfficeTask task)
    {
        SoundManager.Instance.PlayGameClickSound();
        workResultPanel.SetWorkResultPanel(task);
        StartCoroutine(workResultPanel.ShowUP());
    }

    public void CloseTableAndPaper()
    {
        // Scales both panels out without deactivating them.
        StartCoroutine(DetailPanel.GetComponent<UIAnimation>().ScaleOut(0.2f));
        StartCoroutine(WorkTable.ScaleOut(0.2f));
        
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
