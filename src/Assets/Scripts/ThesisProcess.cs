/*
 * Shows the progress points, base efficiency, attribute bonus and final efficiency of one thesis
 * step, chosen by thesisAction. Values are read from SubjectManager's selected thesis every time
 * the panel is enabled. ArrangeThisAction queues the same step through CurrentArrangeThesisAction.
 */
using UnityEngine;
using UnityEngine.UI;

//論文流程數值展示类
public class ThesisProcess : MonoBehaviour
{
    public ThesisAction thesisAction;

    [SerializeField] public Text ProcessPoint;
    [SerializeField] public Text BaseEfficiency;
    [SerializeField] public Text PropertyAddition;
    [SerializeField] public Text FinalEfficiency;

    private void OnEnable()
    {
        SetThesisProcess();
    }

    void SetThesisProcess()
    {
        // thesisAction picks which of the three stat sets is shown; any other value leaves the
        // texts unchanged.
        switch (thesisAction)
        {
            case ThesisAction.归纳总结:
                ProcessPoint.text =
                    SubjectManager.Instance.selectedThesis.GetInduction + "Pt";
                BaseEfficiency.text = "基础效率:" +
                                      SubjectManager.Instance.selectedThesis.GetBaseInductionEfficiency +
                                      "Pt";
                // The bonus fraction is shown as a truncated percentage: 0.257 becomes 25%.
                PropertyAddition.text = "属性加成：" +
                                        ((int) (SubjectManager.Instance.selectedThesis.GetInductionAddition * 100f)) +
                                        "%";
                // Final efficiency is base × (1 + bonus), truncated to an int: base 10 with bonus
                // 0.25 gives 12.5, which is shown as 12Pt.
                FinalEfficiency.text = "最终效率：" +
                                       ((int) (SubjectManager.Instance.selectedThesis.GetBaseInductionEfficiency *
                                                (1 +
                                                 SubjectManager.Instance.selectedThesis
                                                     .GetInductionAddition))) +
                                       "Pt";
                break;
            case ThesisAction.收集资料:
                ProcessPoint.text =
                    SubjectManager.Instance.selectedThesis.GetCollectInfo + "Pt";
                BaseEfficiency.text = "基础效率:" +
                                      SubjectManager.Instance.selectedThesis.GetBaseCollectInfoEfficiency +
                                      "Pt";
                PropertyAddition.text = "属性加成：" +
                                        ((int) (SubjectManager.Instance.selectedThesis.GetCollectInfoAddition *
                                                100f)) +
                                        "%";
                FinalEfficiency.text = "最终效率：" +
                                       ((int) (SubjectManager.Instance.selectedThesis.GetBaseCollectInfoEfficiency *
                                                (1 +
                                                 SubjectManager.Instance.selectedThesis
                                                     .GetCollectInfoAddition))) +
                                       "Pt";
                break;
            case ThesisAction.整理分析:
                ProcessPoint.text =
                    SubjectManager.Instance.selectedThesis.GetAnalysis + "Pt";
                BaseEfficiency.text = "基础效率:" +
                                      SubjectManager.Instance.selectedThesis.GetBaseAnalysisEfficiency +
                                      "Pt";
                PropertyAddition.text = "属性加成：" +
                                        ((int) (SubjectManager.Instance.selectedThesis.GetAnalysisAddition * 100f)) +
                                        "%";
                FinalEfficiency.text = "最终效率：" +
                                       ((int) (SubjectManager.Instance.selectedThesis.GetBaseAnalysisEfficiency *
                                                (1 +
                                                 SubjectManager.Instance.selectedThesis.GetAnalysisAddition)))+
                                       "Pt";
                break;
        }
    }

    public void ArrangeThisAction()
    {
        // Finds the first active CurrentArrangeThesisAction in the scene and adds this step to it.
        Object.FindObjectOfType<CurrentArrangeThesisAction>().AddArrangeThesisAction(thesisAction);
    }
}
