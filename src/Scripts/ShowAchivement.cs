/*
 * Achievement popup. SetAchivement fills its texts, and ShowIn slides the popup down by twice its
 * height, waits Interval seconds, then slides it back up and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ShowAchivement : MonoBehaviour
{
    public Text AchivementName;
    public Text AchivementDescript;
    [SerializeField]
    private float Speed;
    [SerializeField]
    private float Interval;

    public void SetAchivement(Achivement achivement)
    {
        AchivementName.text = achivement.AchivementName;
        AchivementDescript.text = achivement.AchivementStr;
    }

    public void ShowIn()
    {
        StartCoroutine(DoShowIn());
    }

    private IEnumerator DoShowIn()
    {
        // The target is relative to the current position, so after a full ShowIn the move out
        // returns to the start height. Both moves force x to 0.
        Vector2 pos = new Vector2(0,transform.localPosition.y - transform.GetComponent<RectTransform>().rect.height*2);
        while (!transform.localPosition.Equals(pos))
        {
            // Speed is a distance per frame, not per second, so slide time depends on frame rate.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, pos, Speed);
            yield return null;
        }
        yield return new WaitForSeconds(Interval);
        yield return StartCoroutine(DoShowOut());
    }

    public void ShowOut()
    {
        StartCoroutine(DoShowOut());
    }

    private IEnumerator DoShowOut()
    {
        Vector2 pos = new Vector2(0, transform.localPosition.y + transform.GetComponent<RectTransform>().rect.height*2);
        while (!transform.localPosition.Equals(pos))
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, pos, Speed);
            yield return null;
        }
        Destroy(gameObject);
    }
}
