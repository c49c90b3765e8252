/*
 * Add, remove and clear all end in AjustHeight, which sets Content's height to the summed heights
 * of its current children and keeps its width.
 */
using UnityEngine;

//通用的滚动列表：条目放在Content下，Content的高度随条目变化
public class MyCourseTaskBar : MonoBehaviour
{
    public RectTransform Content;

    public void AddItem(Transform item)
    {
        item.SetParent(Content, false);
        AjustHeight();
    }

    public void RemoveItem(Transform item)
    {
        // Unparenting first matters because Destroy only takes effect later in the frame; without
        // it, AjustHeight would still count this row.
        item.SetParent(null);
        Destroy(item.gameObject);
        AjustHeight();
    }

    public void ClearItem()
    {
        for (int i = Content.childCount - 1; i >= 0; i--)
        {
            RemoveItem(Content.GetChild(i));
        }
    }

    public void AjustHeight()
    {
        float height = 0;
        for (int i = 0; i < Content.childCount; i++)
        {
            height += Content.GetChild(i).GetComponent<RectTransform>().rect.height;
        }
        Content.sizeDelta = new Vector2(Content.sizeDelta.x, height);
    }
}
