using UnityEngine;
using UnityEngine.UI;

public class WeChatIcon : MonoBehaviour
{
    public GameObject HasNewMessage;

    private void Update()
    {
        if (InteractiveManager.Instance.CheckUnreadMessage())
        {
            HasNewMessage.gameObject.SetActive(true);
        }
        else
        {
            HasNewMessage.gameObject.SetActive(false);
        }
    }

}
