/*
 * Library statistics panel: each time it is enabled it copies borrow counts, reading progress, the
 * reading title, the charm bonus and the good-book chance from InteractiveManager into its Text
 * fields, then scales itself in. Values are read only on enable, so the panel does not refresh
 * while open. Closing scales it out and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LibrarySystem : MonoBehaviour
{
    //UI
    public Text TotalBorrowBookNum; //总阅读量

    public Text PopularScienceBookNum;  //科普类图书阅读数量

    public Text ArtsBookNum; //艺术类图书阅读数量

    public Text classicsBookNum; //经典类图书阅读数量

    public Text Percent;    //距下一阅读成就的百分比

    public Text Achivement; //阅读成就称号

    public Text CharmReward;    //额外的魅力影响

    public Text FindBookRate;   //找到好书的概率

    private void OnEnable()
    {
        SetLibraryInfo();
        StartCoroutine(GetComponent<UIAnimation>().ScaleIn(0.2f));
    }

    /// <summary>
    /// 设置图书馆各统计数据
    /// </summary>
    void SetLibraryInfo()
    {
        TotalBorrowBookNum.text = "总阅读图书数量：" + InteractiveManager.Instance.borrowHistory.GetTotalBorrowNum.ToString();
        PopularScienceBookNum.text = "科普类图书阅读数量：" + InteractiveManager.Instance.borrowHistory.PopularScienceBorrowNum.ToString();
        ArtsBookNum.text = "艺术类图书阅读数量：" + InteractiveManager.Instance.borrowHistory.ArtsBorrowNum.ToString();
        classicsBookNum.text = "经典类图书阅读数量：" + InteractiveManager.Instance.borrowHistory.ClassicsBorrowNum.ToString();

        // Percent is a fraction, so 0.35 shows as "35%", while FindGoodBookRate below is printed
        // as is, with no scaling.
        Percent.text = (InteractiveManager.Instance.Percent * 100f).ToString() + "%";
        Achivement.text = InteractiveManager.Instance.readingTitle.ToString(); 
        // The charm bonus shown is readingTitle cast to int, so reordering or renumbering its
        // values changes the displayed reward.
        CharmReward.text = "魅力+" + ((int)InteractiveManager.Instance.readingTitle).ToString();
        FindBookRate.text = "当前找到好书的概率：" + (InteractiveManager.Instance.FindGoodBookRate).ToString() + "%";
    }

    public void ClosePanel()
    {
        StartCoroutine(DoClosePanel());
    }

    IEnumerator DoClosePanel()
    {
        StartCoroutine(GetComponent<UIAnimation>().ScaleOut(0.2f));
        // Waiting 0.18s, just under the 0.2s scale-out, destroys the panel before that animation's
        // last frames run.
        yield return new WaitForSeconds(0.18f);
        Destroy(gameObject);
    }
}
