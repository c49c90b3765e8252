/*
 * Each time the panel is enabled, copies the selected thesis's title, abstract, keywords and point
 * total into its Text fields, so it shows the current values.
 */
using UnityEngine;
using UnityEngine.UI;

//論文信息展示类
public class ThesisInfo : MonoBehaviour
{
    [SerializeField] public Text ThesisTitle;
    [SerializeField] public Text ThesisAbstract;
    [SerializeField] public Text ThesisKeyWords;
    [SerializeField] public Text ThesisPoint;

    private void OnEnable()
    {
        ThesisTitle.text = SubjectManager.Instance.selectedThesis.GetThesis.ThesisTitle;
        ThesisAbstract.text = "摘要：" + SubjectManager.Instance.selectedThesis.GetThesis.Abstract;
        ThesisKeyWords.text = "关键词：" + SubjectManager.Instance.selectedThesis.GetThesis.KeyWords;
        ThesisPoint.text = SubjectManager.Instance.selectedThesis.GetThesisPoint + "Pt";
    }
}
