/*
 * Fills a card with a fixed portrait loaded from Resources and today's download and income totals
 * from InteractiveManager.
 */
using UnityEngine.UI;
using UnityEngine;

public class ShowData : MonoBehaviour
{
    public Image Portrait;
    public Text TotalDownload;
    public Text TotalIncome;

    public void SetThis()
    {
        Portrait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/Taldaria/数据助手");
        TotalDownload.text = "下载：" + InteractiveManager.Instance.GetTodayTotalDownload;
        TotalIncome.text = "收入：" + InteractiveManager.Instance.GetTodayTotalIncome;
    }
}
