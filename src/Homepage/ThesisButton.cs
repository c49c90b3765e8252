/*
 * Binds one thesis to a button: it shows the title, keeps the thesis and runs the supplied
 * callback on every click.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThesisButton : MonoBehaviour
{
    public Text ThesisTitle;
    public Thesis ThisThesis;

    public Button btn;

    //初始化论文按键
    public void SetThesisButton(Thesis thisThesis, System.Action Onclick)
    {
        ThesisTitle.text = thisThesis.ThesisTitle;//根据Button显示内容Text控件过程PicTrues
        ThisThesis = thisThesis;
        btn.onClick.AddListener(() =>
        {
            Onclick();
        });

    }
}
