/*
 * Shows TalkingIcon and sets IsActive when a 2D collider enters this object's trigger, and clears
 * both when a collider leaves. Subclasses can set the same state through LabelActive.
 */
using UnityEngine;

public class StudentUnion : MonoBehaviour
{
    public GameObject TalkingIcon;
    protected bool IsActive = false;

    public bool GetIsActive
    {
        get
        {
            return IsActive;
        }
    }

    protected void LabelActive(bool trueOrFalse)
    {

        if (trueOrFalse)
        {
            TalkingIcon.gameObject.SetActive(true);
            IsActive = true;
        }
        else
        {
            TalkingIcon.gameObject.SetActive(false);
            IsActive = false;
        }
    }

    /// <summary>
    /// Any collider counts; no tag or layer check is made here.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        LabelActive(true);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        LabelActive(false);
    }


}
