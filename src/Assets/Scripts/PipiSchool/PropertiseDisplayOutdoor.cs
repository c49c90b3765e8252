/*
 * Slides an attribute panel in and out sideways when its button is clicked, and swaps the button
 * label to match. Each slide is a coroutine that moves the panel by Speed per frame; starting one
 * stops the other, so a click in mid-slide reverses from the current position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PropertiseDisplayOutdoor : MonoBehaviour
{
    [SerializeField]
    private Transform DisplayBox;
    [SerializeField]
    private float Speed;
    [SerializeField]
    private Text ButtonText;
    /// <summary>
    /// Captured in Start as the hidden position; the shown position is this x plus the panel's own
    /// width.
    /// </summary>
    private Vector2 originLocalPos;
    /// <summary>
    /// Starts true to match the panel resting at its original position.
    /// </summary>
    private bool IsHide = true;
    // Use this for initialization
    void Start()
    {
        originLocalPos = DisplayBox.localPosition;
    }

    public void ShowIn()
    {
        StopAllCoroutines();
        StartCoroutine(DoShowIn());
    }

    IEnumerator DoShowIn()
    {
        // The target y and z are 0 whatever the original y was.
        Vector2 pos = new Vector2(originLocalPos.x + DisplayBox.GetComponent<RectTransform>().rect.width, 0);
        // Exact equality works because MoveTowards returns the target itself once it is within
        // Speed.
        while (!DisplayBox.localPosition.Equals((Vector3)pos))
        {
            DisplayBox.localPosition = Vector3.MoveTowards(DisplayBox.localPosition, pos, Speed);
            yield return null;
        }
    }

    public void ShowOut()
    {
        StopAllCoroutines();
        StartCoroutine(DoShowOut());
    }

    IEnumerator DoShowOut()
    {
        Vector2 pos = new Vector2(originLocalPos.x, 0);
        while (!DisplayBox.localPosition.Equals((Vector3)pos))
        {
            DisplayBox.localPosition = Vector3.MoveTowards(DisplayBox.localPosition, pos, Speed);
            yield return null;
        }
    }

    /// <summary>
    /// Toggles between showing and hiding, setting the label to the action the next click will
    /// take.
    /// </summary>
    public void ButtonClick()
    {
        if (IsHide)
        {
            ButtonText.text = "点击收起";
            ShowIn();
            IsHide = false;
        }
        else
        {
            ButtonText.text = "查看我的属性";
            ShowOut();
            IsHide = true;
        }
    }
}
