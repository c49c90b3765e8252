/*
 * Shows the title, sender and body of the selected email, and shows the ad button only for emails
 * flagged as containing ads. Clear empties the box when the mailbox opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmailTextBox : MonoBehaviour
{
    public Text Title;
    public Text Content;
    public Text From;

    public Image AdsButton;
    public void SetEmailTextBox(OriginEmail originEmail)
    {
        Title.text = originEmail.Title;
        // The body is prefixed with two full-width spaces as a paragraph indent.
        Content.text = "　　" + originEmail.Content;
        From.text = originEmail.From;
        if (originEmail.IsContainAds)
        {
            AdsButton.gameObject.SetActive(true);
        }
        else
        {
            AdsButton.gameObject.SetActive(false);
        }
    }

    public void Clear()
    {
        Title.text = string.Empty;
        Content.text = string.Empty;
        From.text = string.Empty;
        AdsButton.gameObject.SetActive(false);
    }
}
