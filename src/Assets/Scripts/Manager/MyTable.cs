/*
 * Shows the talking icon as any 2D collider enters the table's trigger and hides it on exit,
 * mirroring that in GetIsActive. OpenMyTable opens the table panel through InteractiveManager.
 */
using UnityEngine;

public class MyTable : MonoBehaviour
{
    public GameObject TalkingIcon;
    private bool IsActive = false;

    public bool GetIsActive
    {
        get
        {
            return IsActive;
        }
    }

    public void OpenMyTable()
    {
        InteractiveManager.Instance.OpenMyTablePanel();
    }

    private void LabelActive(bool active)
    {
        TalkingIcon.gameObject.SetActive(active);
        IsActive = active;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        LabelActive(true);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        LabelActive(false);
    }
}
