/*
 * Runs a phone chat app with two side-by-side panes: a list pane that shows either today's
 * conversations or contacts grouped by initial, and a chat pane driven by ChattingDirector.
 * Picking a conversation slides both panes left by the panel width and either replays a read
 * message or starts a live chat and marks it read. Returning slides them back, re-enables the tab
 * buttons and clears the chat. The confession flow stores the chosen character, closes its panel,
 * tells CharacterManager, then opens the resulting message as a chat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeChatApp : MonoBehaviour
{
    public ChattingDirector chattingDirector;
    public WeChatConversation WeChatConversationPrefabs;
    public Text Header;
    public Transform MaiListContent;
    public Contacts ContactsPrefabs;
    public GameObject characterInitialsPrefabs;
    public MyCourseTaskBar Content;
    public Button ConversationButton;
    public Button MailListButton;
    public Color OriginColor;
    public Color ActiveColor;

    public  Transform Left;
    public Transform Right;

    private Character ComfessionObject;
    public UIAnimation ConfessionPanel;

    /// <summary>
    /// Distance moved per frame by DoSwich, so slide time depends on frame count rather than
    /// seconds.
    /// </summary>
    public float MoveSpeed;

    /// <summary>
    /// Each time the app opens it rebuilds and starts on the conversation tab.
    /// </summary>
    private void OnEnable()
    {
        GenerateConversation();
    }

    public void GenerateConversation()
    {
        Content.ClearItem();
        Header.text = "会话";
        // The active tab is tinted and made non-interactive so it can't be clicked again;
        // GenerateMailList mirrors this for the other tab.
        ConversationButton.GetComponent<Image>().color = ActiveColor;
        ConversationButton.interactable = false;
        MailListButton.GetComponent<Image>().color = OriginColor;
        MailListButton.interactable = true;
        foreach(WeChatMessage weChatMessage in InteractiveManager.Instance.MessagesToday)
        {
            WeChatConversation conversation = Instantiate(WeChatConversationPrefabs);
            conversation.SetConversation(weChatMessage);
            // The lambda captures this iteration's message and item, so each button opens its own
            // chat and then disables only itself.
            conversation.btn.onClick.AddListener(delegate
            {
                SwichToChattingBox(weChatMessage);
                conversation.btn.interactable = false;
            });
            Content.AddItem(conversation.transform);
        }

    }

    public void GenerateMailList()
    {
        Content.ClearItem();
        Header.text = "联系人";
        ConversationButton.GetComponent<Image>().color = OriginColor;
        ConversationButton.interactable = true;
        MailListButton.GetComponent<Image>().color = ActiveColor;
        MailListButton.interactable = false;
        // Tracks initials that already have a header; a header is added the first time an initial
        // appears, so A, A, B gives header A, two contacts, header B, one contact, and headers
        // only group contacts when MailList is ordered by initial.
        List<CharacterInitials> CharacterInitialsList = new List<CharacterInitials>();
        Debug.Log("InteractiveManager.Instance.MailList.Count" + InteractiveManager.Instance.MailList.Count);
        foreach (Character character in InteractiveManager.Instance.MailList)
        {
            Debug.Log(character.GetCharacterName);
            if (!CharacterInitialsList.Contains(character.GetCharacterInitials))
            {
                GameObject charInit = Instantiate(characterInitialsPrefabs);
                charInit.GetComponentInChildren<Text>().text = character.GetCharacterInitials.ToString();
                Content.AddItem(charInit.transform);
                Contacts contacts = Instantiate(ContactsPrefabs);
                contacts.SetContacts(character);
                Content.AddItem(contacts.transform);
                CharacterInitialsList.Add(character.GetCharacterInitials);
            }
            else
            {
                Contacts contacts = Instantiate(ContactsPrefabs);
                contacts.SetContacts(character);
                Content.AddItem(contacts.transform);
            }
           
        }
    }

    public void SwichToChattingBox(WeChatMessage weChatMessage)
    {
        StartCoroutine(DoSwichToChatting(weChatMessage));
    }

    IEnumerator DoSwichToChatting(WeChatMessage weChatMessage)
    {
        
        // A read message is shown in full at once, with return hidden until the slide ends; an
        // unread one slides first, then plays through ChattingBeggin and is marked read.
        if (weChatMessage.ChatMessageIsCheck)
        {
            chattingDirector.ShowAllChattingContent(weChatMessage);
            chattingDirector.SetReturnButtonActive(false);
            yield return StartCoroutine(DoSwich(true));
            chattingDirector.SetReturnButtonActive(true);
        }
        else
        {
            chattingDirector.SetReturnButtonActive(false);
            yield return StartCoroutine(DoSwich(true));
            chattingDirector.ChattingBeggin(weChatMessage);
            weChatMessage.ChatMessageIsCheck = true;
        }
       
    }

    public IEnumerator DoSwich(bool IsToRight)
    {
        SoundManager.Instance.PlayGameClickSound();
        float XDelta = 0;
        // Travel equals the panel width; with width 400 and MoveSpeed 30 the loop runs 14 frames
        // and moves 420, since the last step isn't trimmed.
        float Wide = GetComponent<RectTransform>().sizeDelta.x;
        if (IsToRight)
        {
            while (XDelta < Wide)
            {
                Left.localPosition += Vector3.left * MoveSpeed;
                Right.localPosition += Vector3.left * MoveSpeed;
                XDelta += MoveSpeed;
                yield return null;
            }
        }
        else
        {
            while (XDelta < Wide)
            {
                Left.localPosition += Vector3.right * MoveSpeed;
                Right.localPosition += Vector3.right * MoveSpeed;
                XDelta += MoveSpeed;
                yield return null;
            }
        }
    }

    public void SwichToMailList()
    {
        StartCoroutine(DoSwichToMailList());
    }

    IEnumerator DoSwichToMailList()
    {
        // Buttons stay disabled during the slide back so a click can't start a second slide
        // midway.
        SetAllButtonActive(false);
        UpdateChild();
        yield return StartCoroutine(DoSwich(false));
        // Only the tab buttons are switched back on here; the chat's return button stays as
        // SetAllButtonActive(false) left it.
        ConversationButton.enabled = true;
        MailListButton.enabled = true;
        chattingDirector.Clear();
    }

    public void SetAllButtonActive(bool Active)
    {
        chattingDirector.SetReturnButtonActive(Active);
        ConversationButton.enabled = Active;
        MailListButton.enabled = Active;
    }

    /// <summary>
    /// Refreshes every direct child of MaiListContent that has an IWeChatUpdate component; other
    /// children are skipped.
    /// </summary>
    public void UpdateChild()
    {
        for (int i = 0; i < MaiListContent.childCount; i++)
        {
            IWeChatUpdate child = MaiListContent.GetChild(i).GetComponent<IWeChatUpdate>();
            if (child != null)
            {
                child.UpdateChild();
            }
        }
    }

    public void OpenComfessionPanel(Character cha)
    {
        // Kept for Comfession, which acts on whichever character last opened the panel.
        ComfessionObject = cha;
        StartCoroutine(ConfessionPanel.ScaleIn(0.2f));
    }

    public void CloseComFessionPanel()
    {
        StartCoroutine(ConfessionPanel.ScaleOut(0.2f));
    }

    public void Comfession()
    {
        StartCoroutine(DoComfession());
    }

    IEnumerator DoComfession()
    {
        // Waits for the panel to close before the confession is applied and the chat slides in.
        yield return StartCoroutine(ConfessionPanel.ScaleOut(0.2f));
        CharacterManager.Instance.ConfessionWith(ComfessionObject);
        SwichToChattingBox(InteractiveManager.Instance.GetComfessionMessage(ComfessionObject));
    }

}
