/*
 * Builds the mailbox when it opens. It creates one EmailButton for each entry in
 * InteractiveManager's email list, adds each to the list panel, clears the reading box, then plays
 * a scale-in animation. Clicking a button marks it read, moves the highlight to it and shows its
 * text. ClosePanel plays the scale-out and then destroys the panel object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EmailPanel : MonoBehaviour
{
    public EmailButton EmailButtonPrefabs;
    public EmailTextBox emailTextBox;
    public MyCourseTaskBar MailBoxPanel;

    private EmailButton CurrentSelectButton;

    private void OnEnable()
    {
        StartCoroutine(SetPanel());
    }

    IEnumerator SetPanel()
    {
        foreach (EmailInBox emailInBox in InteractiveManager.Instance.MyEmailList)
        {
            // Buttons are created each time the panel is enabled. ClosePanel destroys the object
            // rather than disabling it.
            AddEmailButton(emailInBox);
        }
        emailTextBox.Clear();
        yield return StartCoroutine(GetComponent<UIAnimation>().ScaleIn(0.2f));
    }

    void AddEmailButton(EmailInBox emailInBox)
    {
        EmailButton em = Instantiate(EmailButtonPrefabs);
        em.SetEmailButton(emailInBox);
        // The closure captures this button and this entry, so each click acts on its own email.
        em.GetComponent<Button>().onClick.AddListener(() =>
        {
            SoundManager.Instance.PlayGameClickSound();
            em.CheckEmail();
            SetCurrentCheckEmail(em);
            ShowEmailText(emailInBox.email);
        });
        MailBoxPanel.AddItem(em.transform);
    }

    /// <summary>
    /// 设置当前选中邮件
    /// </summary>
    void SetCurrentCheckEmail(EmailButton em)
    {
        // The previously selected button loses its highlight first. On the first click there is
        // none.
        if (CurrentSelectButton != null)
        {
            CurrentSelectButton.SetCurrentCheckEmail(false);
        }

        em.SetCurrentCheckEmail(true);
        CurrentSelectButton = em;
    }

    void ShowEmailText(OriginEmail originEmail)
    {
        emailTextBox.SetEmailTextBox(originEmail);
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public void ClosePanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        StartCoroutine(DoClosePanel());
    }

    IEnumerator DoClosePanel()
    {
        StartCoroutine(GetComponent<UIAnimation>().ScaleOut(0.2f));
        // The wait is needed because the scale-out coroutine is started without waiting on it.
        // Destruction comes at 0.18 s, just before the 0.2 s animation ends.
        yield return new WaitForSeconds(0.18f);
        Destroy(gameObject);
    }
}
