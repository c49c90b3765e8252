/*
 * Fills one subject entry on the course-arranging screen: name, credits, progress, required
 * properties, completion reward, study efficiency and a one-character type mark. Two bars start at
 * the current mastery. The real bar stays there, while the other acts as a preview that the two
 * public methods move up or down by one study session's efficiency.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArrangeSubject : MonoBehaviour {

    public Text SubjectName;
    public Text Difficuty;
    public Text Progress;
    public Text DepentPropertise;
    public Text NextStatReward;
    public Text StudyEfficiency;
    public Text RequireOrNot;

    public Scrollbar RealBar;
    public Scrollbar FalseBar;
    

    public List<GameObject> DenpendPropertiseBox = new List<GameObject>();

    public Button ArrangeThisSubjectButton;

    public Subject ThisSubject;

    public void SetSubject(Subject subject) {
        ThisSubject = subject;
        SubjectName.text = subject.GetSubjectName;
        Difficuty.text = subject.GetDifficulty.ToString() + "学分";
        Progress.text = "学习进度："+subject.GetMasteryLevel.ToString()+"%";
        ShowSubjectDepentPropertise(subject.DenpentPropertiseList);
        NextStatReward.text = GetSubjectRewardStr(subject.FinishPropertiseReward);
        StudyEfficiency.text = "当前每次学习进度提升" + subject.GetStudyEfficiencyStr()+"%";
        // Only the first character of the subject type's enum name is shown.
        RequireOrNot.text = subject.GetSubjectType.ToString().Substring(0,1);
        ShowCurrentProcess(subject);
    }
    /// <summary>
    /// 显示学习进度
    /// </summary>
    /// <param name="subject"></param>
    void ShowCurrentProcess(Subject subject) {
        // Mastery is a percentage, so 45 sets both bars to 0.45.
        RealBar.size = subject.GetMasteryLevel / 100f;
        FalseBar.size = subject.GetMasteryLevel / 100f;
    }
    /// <summary>
    /// 获得科目的依赖属性文字
    /// </summary>
    /// <param name="DenpentPropertiseList"></param>
    string GetSubjectDepentPropertiseStr(List<PropertiseAndValue> DenpentPropertiseList)
    {
        // Entries are joined as name:value, with a newline between them and none after the last.
        // An empty list gives an empty string.
        int i = 0;
        string temStr = string.Empty;
        foreach (PropertiseAndValue propertise in DenpentPropertiseList) {
            i++;
            if (i == DenpentPropertiseList.Count) {
                temStr += propertise.propertyName.ToString() + ":" + propertise.value.ToString();
            }
            else {
                temStr += propertise.propertyName.ToString() + ":" + propertise.value.ToString()+'\n';
            }            
        }
        return temStr;
    }
    /// <summary>
    /// 显示科目依赖的属性
    /// </summary>
    /// <param name="DenpentPropertiseList"></param>
    void ShowSubjectDepentPropertise(List<PropertiseAndValue> DenpentPropertiseList) {
        int i = 0;
        // All boxes are hidden first, then each property takes the next box in order, so leftover
        // boxes stay hidden. The box list needs at least as many entries as the property list.
        foreach (GameObject box in DenpendPropertiseBox) {
            box.SetActive(false);
        }
        foreach (PropertiseAndValue propertise in DenpentPropertiseList)
        {
            
            DenpendPropertiseBox[i].SetActive(true);
            DenpendPropertiseBox[i].GetComponentInChildren<Text>().text =  propertise.propertyName.ToString() + ":" + propertise.value.ToString();
            i++;
        }

    }

    /// <summary>
    /// 获得科目属性回报文字
    /// </summary>
    /// <param name="FinishPropertiseReward"></param>
    string GetSubjectRewardStr(List<PropertiseAndValue> FinishPropertiseReward) {
        // Uses the same join as the property text but with two spaces as the separator, giving for
        // example "A:1  B:2".
        int i = 0;
        string temStr = string.Empty;
        foreach (PropertiseAndValue propertise in FinishPropertiseReward)
        {
            i++;
            if (i == FinishPropertiseReward.Count) {
                temStr += propertise.propertyName.ToString() + ":" + propertise.value.ToString();
            }
            else {
                temStr += propertise.propertyName.ToString() + ":" + propertise.value.ToString() + "  ";
            }         
        }
        return temStr;
    }
    /// <summary>
    /// 增加一次本次学习的预计进度
    /// </summary>
    public void 增加一次本次学习预期进度() {
        // Efficiency is in percent, so mastery 45 with efficiency 10 moves the preview from 0.45
        // to 0.55. Scrollbar.size is clamped to 0..1.
        FalseBar.size += ThisSubject.GetStudyEfficiency() / 100f;
    }
    /// <summary>
    /// 取消一次本次学习的预计进度
    /// </summary>
    public void 减少一次本次学习预期进度()
    {
        FalseBar.size -= ThisSubject.GetStudyEfficiency() / 100f;
    }
}
