/*
 * Shows a reward text and sizes its background to the text's width.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardContent : MonoBehaviour
{
    public Text Ccontent;
    public RectTransform Bg;
    public void SetRewardContent(string content)
    {
        Ccontent.text = content;
        // Forcing the horizontal layout first updates the text width in the same frame, so the
        // width copied next is current.
        Ccontent.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
        Bg.sizeDelta = new Vector2(Ccontent.rectTransform.sizeDelta.x, Bg.sizeDelta.y);
    }
}
