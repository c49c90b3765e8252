/*
 * Polls every frame for unread mail and toggles the 有新消息 badge to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailBoxButton : MonoBehaviour
{
	private void Update()
	{
		if (InteractiveManager.Instance.CheckUnreadMail())
		{
			this.有新消息.SetActive(true);
		}
		else
		{
			this.有新消息.SetActive(false);
		}
	}

	[SerializeField]
	private GameObject 有新消息;
}
