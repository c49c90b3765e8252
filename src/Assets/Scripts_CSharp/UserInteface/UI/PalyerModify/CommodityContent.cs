/*
 * Grid holding the item tiles of one shop category; its height grows as tiles are added.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommodityContent : MonoBehaviour
{
    public CommodityDisplay CommodityDisplayPrefabs;
    RectTransform Content;
    GridLayoutGroup gridLayoutGroup;

    private void Awake()
    {
        gridLayoutGroup = GetComponent<GridLayoutGroup>();
        Content = GetComponent<RectTransform>();
    }

    public void AddCommodity(Commodity commodity)
    {
        CommodityDisplay commodityDisplay = Instantiate(CommodityDisplayPrefabs, transform);
        commodityDisplay.SetCommodityDisplay(commodity);

        // Assumes three tiles per row. With 4 tiles, Row = 3/3+1 = 2, so the height is 2 cells
        // plus twice the top padding plus one spacing.
        int Row = (transform.childCount - 1) / 3 + 1;
        Content.sizeDelta = new Vector2(Content.sizeDelta.x, Row * gridLayoutGroup.cellSize.y
            + gridLayoutGroup.padding.top * 2 + gridLayoutGroup.spacing.y * (Row - 1));
    }
}
