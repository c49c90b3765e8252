/*
 * Shows one inbox entry as a button with its sender, its title plus a trailing mark, and an unread
 * dot, and keeps the EmailInBox it stands for so that clicks can mark it read and highlight it.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmailButton : MonoBehaviour
{
    public EmailInBox Email;

    public Text Sender;
    public Text Title;
    public Image IsCheckPiont;

    public Image Cover;
    /// <summary>
    /// 设置邮件按钮
    /// </summary>
    /// <param name="emailInBox"></param>
    public void SetEmailButton(EmailInBox emailInBox)
    {
        Email = emailInBox;
        Sender.text = emailInBox.email.Sender;
        Title.text = emailInBox.email.Title + "。。。";
        // The dot is visible only while the email is unread.
        if (emailInBox.EmailIsCheck)
        {
            IsCheckPiont.gameObject.SetActive(false);
        }
        else
        {
            IsCheckPiont.gameObject.SetActive(true);
        }


    }
    
    /// <summary>
    /// 修改是否检查过
    /// </summary>
    public void CheckEmail()
    {
        // Sets the flag on the stored EmailInBox, so the dot stays off the next time
        // SetEmailButton is given this object.
        Email.EmailIsCheck = true;
        IsCheckPiont.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置当前选中邮件
    /// </summary>
    public void SetCurrentCheckEmail(bool trueOrNot)
    {
        // Cover is the selection highlight; EmailPanel keeps only one highlight on at a time.
        Cover.gameObject.SetActive(trueOrNot);  
    }
}
