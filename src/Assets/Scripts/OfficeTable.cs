/*
 * Sets up the office desk each time it is enabled: it refreshes the dialogue area, then either
 * shows the promotion panel once or says a greeting line, and always hides 竞选部长button. Its two
 * public handlers open the work panel or the student info panel.
 */
using UnityEngine;

public class OfficeTable : MonoBehaviour
{
    public DialogueArea dialogueArea;
    public WorkPanel workPanel;

    private void OnEnable()
    {
        SetOfficeTabel();
    }

    public void OpenWorkPanel()
    {
        workPanel.OpenWorkPanel();
    }

    public void OpenStudentInfo()
    {
        workPanel.ShowStudentInfoPanel();
    }

    /// <summary>
    /// 设计办公桌 当打开办公桌时触发
    /// </summary>
    private void SetOfficeTabel()
    {
        dialogueArea.SetDialougeArea();
        // Clearing AfterPromoted after showing the panel keeps the panel from reappearing on the
        // next enable.
        if (GameManager.Instance.officeManager.studentInformation.AfterPromoted == true)
        {
            workPanel.ShowCongraduationPanel();
            GameManager.Instance.officeManager.studentInformation.AfterPromoted = false;
        }
        else
        {
            // The first-day greeting is used only on day 1 of the first school year.
            if (Timer.Instance.GetDay==1 &&GameManager.Instance.CurrentSchoolYear.Equals(SchoolYear.第一学年))
            {
                DialogueManager.Instance.SayMyWordAndShowGain("第一天来学生会办公室呢，和大家打个招呼吧。。");
            }
            else
            {
                DialogueManager.Instance.SayMyWordAndShowGain("看看工作榜上有什么能够帮上忙的工作吧。");
            }
            
        }

        竞选部长button.SetActive(false);

    }

    public GameObject 竞选部长button;
}
