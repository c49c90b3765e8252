/*
 * Keeps a fixed set of Option slots, fills them from OptionInfo lists by OptionOrder, and slides
 * between hidePos and ShowPos. Buttons are enabled only after the box reaches ShowPos and are
 * disabled before it leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OptionBox : MonoBehaviour
{
    [SerializeField]
    private Vector3 hidePos;
    [SerializeField]
    private Vector3 ShowPos;
    [SerializeField]
    private float OptionBoxMoveSpeed;
    /// <summary>
    /// Slot index i holds the option whose OptionOrder is i + 1.
    /// </summary>
    public List<Option> OptionList = new List<Option>();

    public void InitialOption(List<OptionInfo> OptionInfoList)
    {
        int OptionCount = OptionInfoList.Count;

        // Example: three infos ordered 1 to 3 with five slots fill slots 0 to 2 and hide slots 3
        // and 4. If two infos share an order, the later one in the list wins, and a slot below the
        // count with no matching order keeps its earlier state.
        for (int i = 0; i < OptionList.Count; i++)
        {
            foreach (var item in OptionInfoList)
            {
                if (item.OptionOrder == i + 1)
                {
                    OptionList[i].SetOption(item);
                }
            }
            if (i > OptionCount - 1)
            {
                OptionList[i].gameObject.SetActive(false);
            }
        }
    }

    //调整选项是否开启
    public void HideImmediate()
    {
        SetAllOptionInteractive(false);
        // Snaps to hidePos without animation, after disabling the buttons.
        transform.localPosition = hidePos;
    }

    //收起对话框
    public void Hide()
    {
        StartCoroutine(DoHide());
    }
    //弹出对话框
    public void Show()
    {
        StartCoroutine(DoShow());
    }
    private IEnumerator DoHide()
    {
        SetAllOptionInteractive(false);
        while (!this.transform.localPosition.Equals(hidePos))
        {
            // MoveTowards moves at most OptionBoxMoveSpeed local units per frame and lands exactly
            // on the target, so the exact Equals check ends the loop as long as the speed is
            // positive.
            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, hidePos, OptionBoxMoveSpeed);
            yield return null;
        }
        yield break;
    }
    private IEnumerator DoShow()
    {
        // Lock states are refreshed before the slide so they reflect current stats.
        UpdateAllOption();
        while (!this.transform.localPosition.Equals(ShowPos))
        {
            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, ShowPos, OptionBoxMoveSpeed);
            yield return null;
        }
        SetAllOptionInteractive(true);
        yield break;
    }

    private void SetAllOptionInteractive(bool TrueOrFalse)
    {
        foreach (var item in OptionList)
        {
            // Hidden and locked slots are skipped, so showing the box never enables a locked
            // option.
            if (item.gameObject.activeSelf&&item.IsActive)
            {
                item.SetOptionInteractive(TrueOrFalse);
            }
        }
    }

    private void UpdateAllOption()
    {
        foreach (var item in OptionList)
        {
            if (item.gameObject.activeSelf)
            {
                item.UpdateOption();
            }
        }
    }
}
