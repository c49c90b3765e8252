/*
 * Fills an ad box from its type. The type's name becomes the title, each type gets its own fixed
 * text, and the video button shows only for 行动力.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsBox : MonoBehaviour
{
    public Text Title;
    public Text Content;
    public Button ShowVideoButton;

    public void SetAdsBox(AdsBoxType adsBoxType)
    {
        Title.text = adsBoxType.ToString();
        ShowVideoButton.gameObject.SetActive(adsBoxType == AdsBoxType.行动力);
        switch (adsBoxType)
        {
            case AdsBoxType.行动力:
                Content.text = "观看一段视频，恢复100行动力（每天一次）。";
                break;
            case AdsBoxType.心情:
                Content.text = "心情太差会影响学习，玩玩游戏、看看视频、和朋友聊聊天吧。";
                break;
            case AdsBoxType.健康:
                Content.text = "健康太差容易生病，按时吃饭、好好睡觉、多运动吧。";
                break;
        }
    }
}
