/*
 * Drives the panel for an unpublished ZCodeProject. SetThis fills the score texts, decides whether
 * publishing is offered and stores the project, and the design and code buttons queue up to four
 * actions shown as icons. DoProcess spends action points and runs a timed task whose callback
 * applies health, happiness and skill effects, hands the queue to InteractiveManager and refreshes
 * through SetThis. SetThis must run before the buttons, since CodeBtnClick, Publish and DoProcess
 * read the stored project. Cover is shown while the timed task runs and hidden when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Unpubnishment : MonoBehaviour
{
    public Text EachTimeDesignPoint, DesignPoint;
    public Text EachTimeCodePoint, CodePoint;
    public Text ProgramStat;
    public Text ProgramPoint;
    public Text ActionConsum;
    public Sprite DesignPic, CodePic;
    public Button PublishBtn, DoProcessBtn, DesignBtn, CodeBtn;
    [Header("每次编程行为行动力消耗")]
    public int EachProgramActionConsum;
    [Header("每次设计健康损失")]
    public int EachDesignHealthLose;
    [Header("每次设计心情损失")]
    public int EachDesignHappinessLose;
    [Header("每次编程健康损失")]
    public int EachCodeHealthLose;
    [Header("每次编程心情损失")]
    public int EachCodeHappinessLose;

    public List<Image> ProcessImageList;
    [HideInInspector]
    public List<ProgramAction> ActionList;

    public GameObject Cover; 

    public Zcode zcode;

    private ZCodeProject project;

    public void SetThis(ZCodeProject zCodeProject)
    {
        // Clearing first drops any queue left from before, which also empties the queue after
        // DoProcess calls SetThis.
        ClearProgramAction();
        EachTimeDesignPoint.text = "单次安排得分：" + zCodeProject.GetDesignPointIncreaseEfficiency.ToString() + "Pt";
        DesignPoint.text = "设计总分:" + zCodeProject.GetDesignPoint.ToString() +"Pt";
        EachTimeCodePoint.text = "单次安排得分：" + zCodeProject.GetCodePointIncreaseEfficiency.ToString() + "Pt";
        CodePoint.text = "代码总分：" + zCodeProject.GetCodePoint.ToString() + "Pt";
        ProgramPoint.text = (zCodeProject.GetCodePoint + zCodeProject.GetDesignPoint).ToString() + "Pt";
        project = zCodeProject;
        // Publishing needs strictly more than 5000 combined points: 3000 design plus 2000 code is
        // exactly 5000 and keeps the button hidden.
        if((zCodeProject.GetDesignPoint+zCodeProject.GetCodePoint) > 5000)
        {
            PublishBtn.gameObject.SetActive(true);
            ProgramStat.text = "可发布";
            ProgramStat.color = Color.green;
        }
        else
        {
            PublishBtn.gameObject.SetActive(false);
            ProgramStat.text = "完成度低，不可发布";
            ProgramStat.color = Color.red;
        }
        Cover.gameObject.SetActive(false);
    }

    public void DesignBtnClick()
    {
        ArrangeProcess(ProgramAction.设计);

    }

    public void CodeBtnClick()
    {
        // Code actions need more than 1000 design points already earned; design actions queued but
        // not yet processed don't count.
        if (project.GetDesignPoint > 1000)
        {
            ArrangeProcess(ProgramAction.编程);
        }
        else
        {
            DialogueManager.Instance.SayMyWord("设计分太低了，现在写代码也没啥用。；还是先做设计吧，起码设计分得有1000吧。");
        }
    }

    void ArrangeProcess(ProgramAction programAction)
    {
        // A fifth click is ignored, though the display still refreshes.
        if(ActionList.Count <4)
        {
            ActionList.Add(programAction);
        }

        UpdateDisplay();          
    }

    void UpdateDisplay()
    {
        int index = 0;
        // Each queued action lights the image at its own position; images past the last action
        // stay as ClearProgramAction left them.
        foreach(ProgramAction p in ActionList)
        {
            switch (p)
            {
                case ProgramAction.设计:
                    ProcessImageList[index].sprite = DesignPic;
                    ProcessImageList[index].gameObject.SetActive(true);
                    break;

                case ProgramAction.编程:
                    ProcessImageList[index].sprite = CodePic;
                    ProcessImageList[index].gameObject.SetActive(true);
                    break;

            }
            index++;
        }

        // Cost grows linearly: three queued actions with EachProgramActionConsum 10 show 30.
        ActionConsum.text = "行动力消耗：" + (ActionList.Count* EachProgramActionConsum).ToString() ;
    }

    public void ClearProgramAction()
    {
        ActionList.Clear();
        foreach (Image image in ProcessImageList)
        {
            image.gameObject.SetActive(false);
        }
    }

    public void Publish()
    {
        zcode.ProjectPublish(project);
    }

    public void DoProcess()
    {
        // When points fall short nothing happens and the queue stays for another try.
        if(Timer.Instance.IsActionPointEnough(ActionList.Count * EachProgramActionConsum))
        {
            Cover.gameObject.SetActive(true);
            // Points are deducted up front; the callback below runs later, when the timer's long
            // action completes.
            Timer.Instance.ActionPointComsume(ActionList.Count * EachProgramActionConsum);
            Timer.Instance.ActionPointComsumeLong(delegate
            {
                int codeCount = 0;
                int designCount = 0;
                // Any action that isn't the code action counts as design.
                foreach (ProgramAction p in ActionList)
                {
                    if (p.Equals(ProgramAction.编程))
                    {
                        codeCount++;
                    }
                    else
                    {
                        designCount++;
                    }
                }

                Player.Instance.playerPropertise.HappinessLoseInfix(designCount * EachDesignHappinessLose + codeCount * EachCodeHappinessLose);
                Player.Instance.playerPropertise.HealthLose(designCount * EachDesignHealthLose + codeCount * EachCodeHealthLose);
                // Code skill grows by 5 per code action, so two code actions give 10.
                Player.Instance.playerPropertise.GainCodeSkillAndTalk(codeCount*5);
                Cover.gameObject.SetActive(false);
                // Must run before SetThis, because SetThis clears ActionList and the queue has to
                // reach InteractiveManager intact.
                InteractiveManager.Instance.DoProgramAction(project, ActionList);
                SetThis(project);
                DialogueManager.Instance.SayWordAndEventOccur("做项目好累啊，感觉头发又少了几根。。。", "经过你的努力，你正在进行的项目分数相应地提高了。");
            }
                ,"编程中");
        }
    }
    
}
