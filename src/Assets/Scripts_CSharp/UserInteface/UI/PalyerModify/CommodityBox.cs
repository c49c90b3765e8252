/*
 * Builds the shop list. Commodities from InteractiveManager are grouped into CommodityContent
 * grids, each preceded by a numbered category title, and both are added to the MyCourseTaskBar on
 * this object before its height is adjusted.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommodityBox : MonoBehaviour
{
    public GameObject CatogeryTitlePrefabs;

    public CommodityContent commodityContentPrefabs;

    MyCourseTaskBar CommoditiseBar;

    private void Awake()
    {
        CommoditiseBar = GetComponent<MyCourseTaskBar>();
    }

    private void Start()
    {
        SetCommodityBox();
    }

    /// <summary>
    /// A new section starts only when the category differs from the previous item's, so the list
    /// must be ordered by category; a category that reappears later gets a second section. Example:
    /// [A, A, B] adds '1、A' with two items, then after the loop '2、B' with one. An empty list logs
    /// an error and still adds one 交通工具 title with an empty grid.
    /// </summary>
    public void SetCommodityBox()
    {
        int Num = 1; //表记catogery的个数，用来排序
        Catogery catogery = Catogery.交通工具;

        if (InteractiveManager.Instance.CommodityList.Count > 0)
        {
            catogery = InteractiveManager.Instance.CommodityList[0].catogery;
        }
        else
        {
            Debug.LogError("SomethingWrong");
        }
        CommodityContent commodityContent = Instantiate(commodityContentPrefabs);
        foreach (Commodity each in InteractiveManager.Instance.CommodityList)
        {
            if (each.catogery != catogery)
            {
                GameObject title = Instantiate(CatogeryTitlePrefabs);
                title.GetComponentInChildren<Text>().text = Num.ToString() + "、" + catogery.ToString();
                CommoditiseBar.AddItem(title.transform);
                CommoditiseBar.AddItem(commodityContent.transform);

                commodityContent = Instantiate(commodityContentPrefabs);
                commodityContent.AddCommodity(each);
                catogery = each.catogery;
                Num++;
            }
            else
            {
                commodityContent.AddCommodity(each);
            }
        }
        GameObject lastTitle = Instantiate(CatogeryTitlePrefabs);
        lastTitle.GetComponentInChildren<Text>().text = Num.ToString() + "、" + catogery.ToString();
        CommoditiseBar.AddItem(lastTitle.transform);
        CommoditiseBar.AddItem(commodityContent.transform);

        AdjustContentHeight();
    }

    void AdjustContentHeight()
    {
        CommoditiseBar.AjustHeight();
    }
}
