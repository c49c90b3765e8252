using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rebuilds its text and icons every frame from the current game state.
/// </summary>
public class Reminder : MonoBehaviour
{
    public ReminderType reminderType;
    public Image PhoneImage;
    public Image ComputerImage;
    public Sprite PhoneNormalImage;
    public Sprite ComputerNormalImage;
    public Sprite PhoneActiveImage;
    public Sprite ComputerActiveImage;
    private void Update()
    {
        switch (reminderType)
        {
            case ReminderType.Book:
                string Content = "学习情况：" + '\n';
                if (GlobalMemery.OneDayMemeryContains("今日已学习"))
                {
                    Content = Content + "今日已学习。" + '\n';
                }
                else
                {
                    Content = Content + "今日未学习。" + '\n';
                }
                Content = Content + "目前未达到及格线科目：" + SubjectManager.Instance.GetCurrentNotPassSubject().ToString() + "科" + '\n';
                // Days left is 10 − current day, so day 7 shows 3.
                Content = Content + "距离考试还有" + (10 - Timer.Instance.GetDay).ToString() + "天";
                GetComponent<Text>().text = Content;
                break;
            case ReminderType.Computer:
                // The text and the computer icon are switched together so they always agree.
                if (InteractiveManager.Instance.CheckUnreadMail())
                {
                    GetComponent<Text>().text = "有未读邮件。";
                    ComputerImage.sprite = ComputerActiveImage;
                }
                else
                {
                    ComputerImage.sprite = ComputerNormalImage;
                    GetComponent<Text>().text = string.Empty;
                }
                break;
            case ReminderType.Phone:
                if (InteractiveManager.Instance.CheckUnreadMessage())
                {
                    GetComponent<Text>().text = "有未读消息。";
                    PhoneImage.sprite = PhoneActiveImage;
                }
                else
                {
                    GetComponent<Text>().text = string.Empty;
                    PhoneImage.sprite = PhoneNormalImage;
                }
                break;
            case ReminderType.GraduationThesis:
                string ThesisContent = "论文分数：" + '\n';
                if (GlobalMemery.OneDayMemeryContains("今日已学习"))
                {
                    ThesisContent = ThesisContent + "今日已学习。" + '\n';
                }
                else
                {
                    ThesisContent = ThesisContent + "今日未写论文。" + '\n';
                }
                ThesisContent = ThesisContent + "距离答辩还有" + (10 - Timer.Instance.GetDay).ToString() + "天";
                GetComponent<Text>().text = ThesisContent;
                break;
            default:
                break;
        }
    }
}
