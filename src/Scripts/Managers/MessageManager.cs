/*
 * Shows transient notices and event panels, and queues message strings that the next event panel
 * receives joined together. ShowMessageImmediate numbers each notice, and its hiding coroutine
 * hides the text after two seconds only if no newer notice was shown. CheckChild reports whether a
 * popup is open under this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MessageManager : MonoBehaviour
{
    public static MessageManager Instance;

    [SerializeField]
    private GameObject EventPanelPrefabs;
    [SerializeField]
    private Text MessageText;

    private List<string> MessageStack = new List<string>();
    private int messageShownCount;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void PushMessageInStack(string message)
    {
        MessageStack.Add(message);
    }

    public string GetStackMessageStr()
    {
        // Reading also empties the queue; for example, queued "a" then "b" give "a，b".
        return string.Join("，", GetStackMessageStrOneByOne());
    }

    public List<string> GetStackMessageStrOneByOne()
    {
        List<string> messages = new List<string>(MessageStack);
        MessageStack.Clear();
        return messages;
    }

    public void ShowMessageImmediate(string message, MessageColor color)
    {
        MessageText.text = message;
        MessageText.color = color == MessageColor.Red ? Color.red : Color.white;
        MessageText.gameObject.SetActive(true);
        StartCoroutine(HideMessage(++messageShownCount));
    }

    IEnumerator HideMessage(int shownCount)
    {
        yield return new WaitForSeconds(2f);
        // For example, if notices 1 and 2 are shown a second apart, notice 1's coroutine sees
        // count 2 and leaves notice 2 visible.
        if (messageShownCount == shownCount)
        {
            MessageText.gameObject.SetActive(false);
        }
    }

    public void ShowEventPanel(string content)
    {
        StartCoroutine(ShowEventPanelCoroutine(content));
    }

    public IEnumerator ShowEventPanelCoroutine(string content)
    {
        GameObject panel = Instantiate(EventPanelPrefabs, transform);
        panel.GetComponentInChildren<EventPanel>().ShowEvent(content, GetStackMessageStr());
        // Waits until the panel is destroyed; Unity's == treats a destroyed object as null.
        while (panel != null)
        {
            yield return null;
        }
    }

    //弹窗都放在这一层下，提示文字不算
    public bool CheckChild()
    {
        return transform.childCount > (MessageText.transform.parent == transform ? 1 : 0);
    }
}
