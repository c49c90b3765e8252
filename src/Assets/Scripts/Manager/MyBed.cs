using UnityEngine;

public class MyBed : MonoBehaviour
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
        InteractiveManager.Instance.OpenMyBedPanel();
    }

    private void LabelActive(bool trueOrFalse)
    {
        TalkingIcon.gameObject.SetActive(trueOrFalse);
        IsActive = trueOrFalse;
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
