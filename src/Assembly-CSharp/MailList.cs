/*
 * Both public methods have empty bodies, so calling either does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailList : MonoBehaviour
{
	public void GenerateConversation()
	{
	}

	public void GenerateMailList()
	{
	}
}
