/*
 * Drives a pop-up dialogue box that types out a speaker's lines one character at a time and waits
 * for a mouse click between them. Each public coroutine fills the header, scales the box in, runs
 * DoSentence for every "；"-separated sentence, blocks until Update records a click, and scales the
 * box out at the end. Clicks count only while the continue prompt is fully shown: ShowContinueText
 * sets ClickerContinueIsReady after its fade, and HideContinueText clears it first. The ShowGain
 * variants add any stacked message from MessageManager as a final bracketed sentence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Text;

public class CharacterWord : MonoBehaviour
{
    public Text Content;
    public Text CharacterName;
    public Text CharacterFavorite;
    public Text CharacterPatience;
    protected StringBuilder output = new StringBuilder();

    /// <summary>
    /// Characters typed per second. DoSentence waits 1 / WriteCharacterSpeed seconds per character,
    /// so 20 gives 0.05 s each.
    /// </summary>
    [SerializeField]
    protected float WriteCharacterSpeed;
    public Text ClickerContinue;
    /// <summary>
    /// True only while the continue prompt is fully faded in; it gates click detection in Update.
    /// </summary>
    bool ClickerContinueIsReady = false;
    /// <summary>
    /// Set by Update on a click and cleared by whichever sentence loop consumes it.
    /// </summary>
    bool waitForClick;
    UIAnimation uiAnimation;
    private void Awake()
    {
        uiAnimation = GetComponent<UIAnimation>();
    }
    void Update()
    {
        // Clicks made while text is still typing or while the prompt is fading are dropped, not
        // queued.
        if (ClickerContinueIsReady && Input.GetMouseButtonDown(0))
        {
            waitForClick = true;

        }
    }

    /// <summary>
    /// Name, favorability and patience are read once at the start and aren't refreshed while the
    /// lines play.
    /// </summary>
    public IEnumerator DoContent(Character character, string content)
    {


        CharacterName.text = character.GetCharacterName;
        CharacterFavorite.text = "好感度：" + character.relationshipAndFavorite.GetFavoriteDegree.ToString() ;
        CharacterPatience.text = "耐心：" + character.GetPatience.ToString();
        Content.text = string.Empty;
        yield return StartCoroutine(uiAnimation.ScaleIn(0.2f));
        // An empty content string still gives one empty sentence, so the box waits for one click
        // before closing.
        string[] sentence = Regex.Split(content, "；");
        for (int i = 0; i < sentence.Length; i++)
        {
            yield return StartCoroutine(DoSentence(sentence[i]));

            while (!waitForClick)
            {
                yield return null;
            }
            // Reset before the next sentence so that one click advances exactly one sentence.
            waitForClick = false;
            yield return StartCoroutine(HideContinueText());
        }
        yield return StartCoroutine(uiAnimation.ScaleOut(0.2f));
    }

    /// <summary>
    /// Same flow as DoContent for a speaker without character stats, whose stat fields show "-".
    /// </summary>
    public IEnumerator DoNobodyContent(string NobodyName, string content)
    {


        CharacterName.text = NobodyName;
        CharacterFavorite.text = "-";
        CharacterPatience.text = "-";
        Content.text = string.Empty;
        yield return StartCoroutine(uiAnimation.ScaleIn(0.2f));
        string[] sentence = Regex.Split(content, "；");
        for (int i = 0; i < sentence.Length; i++)
        {
            yield return StartCoroutine(DoSentence(sentence[i]));

            while (!waitForClick)
            {
                yield return null;
            }
            waitForClick = false;
            yield return StartCoroutine(HideContinueText());
        }
        yield return StartCoroutine(uiAnimation.ScaleOut(0.2f));
    }
    public IEnumerator DoNobodyContentAndShowGain(string NobodyName, string content)
    {
        // Appended as its own sentence in brackets only when non-empty: content "A；B" with message
        // "M" becomes "A；B；(M)".
        string stackMessage = MessageManager.Instance.GetStackMessageStr();
        if (stackMessage.Length != 0)
            content += "；(" + stackMessage + ")";
        CharacterName.text = NobodyName;
        CharacterFavorite.text = "-";
        CharacterPatience.text = "-";
        Content.text = string.Empty;
        yield return StartCoroutine(uiAnimation.ScaleIn(0.2f));
        string[] sentence = Regex.Split(content, "；");
        for (int i = 0; i < sentence.Length; i++)
        {
            yield return StartCoroutine(DoSentence(sentence[i]));

            while (!waitForClick)
            {
                yield return null;
            }
            waitForClick = false;
            yield return StartCoroutine(HideContinueText());
        }
        yield return StartCoroutine(uiAnimation.ScaleOut(0.2f));

    }

    public IEnumerator DoContentAndShowGain(Character character, string content)
    {
        string stackMessage = MessageManager.Instance.GetStackMessageStr();
        if (stackMessage.Length != 0)
            content += "；(" + stackMessage + ")";
        CharacterName.text = character.GetCharacterName;
        CharacterFavorite.text = "好感度：" + character.relationshipAndFavorite.GetFavoriteDegree.ToString() ;
        CharacterPatience.text = "耐心：" + character.GetPatience.ToString();
        Content.text = string.Empty;
        yield return StartCoroutine(uiAnimation.ScaleIn(0.2f));
        string[] sentence = Regex.Split(content, "；");
        for (int i = 0; i < sentence.Length; i++)
        {
            yield return StartCoroutine(DoSentence(sentence[i]));

            while (!waitForClick)
            {
                yield return null;
            }
            waitForClick = false;
            yield return StartCoroutine(HideContinueText());
        }
        yield return StartCoroutine(uiAnimation.ScaleOut(0.2f));

    }
    private IEnumerator DoSentence(string sentence)
    {
        yield return StartCoroutine(HideContinueText());
        // Clears the shared builder so each sentence starts from an empty box.
        output.Remove(0, output.Length);
        for (int i = 0; i < sentence.Length; i++)
        {

            string letter = sentence.Substring(i, 1);
            output.Append(letter);
            Content.text = output.ToString();
            // The tap sound plays on characters 0, 4, 8 and so on, once every fourth character.
            if (i % 4 == 0)
                SoundManager.Instance.PlayTapSound();
            yield return new WaitForSeconds(1 / WriteCharacterSpeed);

        }
        yield return StartCoroutine(ShowContinueText());
    }

    private IEnumerator HideContinueText()
    {
        ClickerContinueIsReady = false;
        yield return StartCoroutine(ClickerContinue.GetComponent<UIAnimation>().FadeOut(0.05f));

    }
    private IEnumerator ShowContinueText()
    {
        yield return StartCoroutine(ClickerContinue.GetComponent<UIAnimation>().FadeIn(0.05f));
        ClickerContinueIsReady = true;
    }



}
