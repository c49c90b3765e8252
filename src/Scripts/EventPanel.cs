/*
 * Pops up a panel that scales in and types out a content line, then an effect line, one character
 * at a time with a tap sound. After the continue prompt fades in, it waits for a mouse click.
 * DoContent then destroys the panel's parent object, while DoContentButDontClose only scales the
 * panel out. Update and the coroutines share two flags: the prompt sets ClickerContinueIsReady,
 * and a click sets waitForClick.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class EventPanel : MonoBehaviour
{
    public Text Content;
    public Text Effect;
    public Text ClickerContinue;

    public GameObject FatherObject;

    private bool ClickerContinueIsReady;
    private bool waitForClick;

    [SerializeField]
    private float WriteCharacterSpeed;
    StringBuilder output = new StringBuilder();
    void Update()
    {
        if (ClickerContinueIsReady && Input.GetMouseButtonDown(0))
        {
            waitForClick = true;
        }
    }

    public void ShowEvent(string content, string effect)
    {
        StartCoroutine(DoContent(content,effect));
    }

    /// <summary>
    /// Unlike DoContentButDontClose, it does not reset either flag first; if waitForClick is
    /// already true, the final wait ends at once.
    /// </summary>
    public IEnumerator DoContent(string content, string effect)
    {
        yield return StartCoroutine(this.GetComponent<UIAnimation>().ScaleIn(0.2f));

        yield return StartCoroutine(DoSentence(content, effect));

        while (!waitForClick)
        {
            yield return null;
        }
        StartCoroutine(CloesEventPanel());
    }

    public IEnumerator DoContentButDontClose(string content, string effect)
    {
        ClickerContinueIsReady = false;
        waitForClick = false;
        yield return StartCoroutine(this.GetComponent<UIAnimation>().ScaleIn(0.2f));

        yield return StartCoroutine(DoSentence(content, effect));

        while (!waitForClick)
        {
            yield return null;
        }
        
        yield return StartCoroutine(this.GetComponent<UIAnimation>().ScaleOut(0.2f));
    }

    /// <summary>
    /// Each character waits 1/WriteCharacterSpeed seconds. At speed 20 that is 0.05 s, so a
    /// 10-character line takes 0.5 s and plays 5 taps, one on each even index.
    /// </summary>
    IEnumerator DoSentence(string sentence, string effect)
    {
        output.Remove(0,output.Length);
        for (int i = 0; i < sentence.Length; i++)
        {
            string letter = sentence.Substring(i, 1);
            output.Append(letter);
            Content.text = output.ToString();
            if (i % 2 == 0)
            {
                SoundManager.Instance.PlayTapSound();
            }

            yield return new WaitForSeconds(1 / WriteCharacterSpeed);
        }
        output.Remove(0,output.Length);        
        for (int i = 0; i < effect.Length; i++)
        {
            string letter = effect.Substring(i, 1);
            output.Append(letter);
            Effect.text = output.ToString();
            if (i % 2 == 0)
            {
                SoundManager.Instance.PlayTapSound();
            }

            yield return new WaitForSeconds(1 / WriteCharacterSpeed);
        }
        yield return StartCoroutine(ShowContinueText());
    }

    IEnumerator ShowContinueText()
    {
        yield return StartCoroutine(ClickerContinue.GetComponent<UIAnimation>().FadeIn(0.1f));
        ClickerContinueIsReady = true;
    }

    /// <summary>
    /// ScaleOut starts without being awaited, and the parent is destroyed after 0.18 s, just under
    /// the 0.2 s animation, which removes this panel with it.
    /// </summary>
    IEnumerator CloesEventPanel()
    {
        StartCoroutine(this.GetComponent<UIAnimation>().ScaleOut(0.2f));
        yield return new WaitForSeconds(0.18f);
        Destroy(this.transform.parent.gameObject);
    }
}
