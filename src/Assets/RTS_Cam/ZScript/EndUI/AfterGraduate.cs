/*
 * Plays the ending screen. End records and saves the reached ending, shows its title and picture,
 * and picks the single or partner version of the text. It then starts DoEndStr, which fades the
 * panel in and hands each sentence to DoSentense. Each sentence waits for a mouse click, signalled
 * through two flags that Update and WaitForClick share. The return button fades in after the last
 * sentence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using System.Text;

public class AfterGraduate : MonoBehaviour {
    
    public UIAnimation Content;
    public Transform TextBox;
    public Text TextPrefabs;
    public float TextInterval;
    public float WriteCharacterSpeed;
    public UIAnimation ReturnToMainMenuButton;

    public Text EnddingTitle;
    public Image EnddingImg;

    StringBuilder output = new StringBuilder();

    private bool ClickerContinueIsReady = false;
    private bool waitForClick = false;

    private void OnEnable()
    {
        ReturnToMainMenuButton.GetComponent<Button>().onClick.AddListener(() => { GameManager.Instance.GameEnd(); });
    }

    private void Update()
    {
        if (ClickerContinueIsReady && Input.GetMouseButtonDown(0)) {
            waitForClick = true;
        }
    }

    public void End(EndName endName) 
    {
        Debug.Log(endName.ToString());
        Endding ending = AchivementSystem.Instance.GetEndding(endName.ToString());
        EnddingTitle.text = endName.ToString() + "结局";
        // The achieved flag is set before SaveDate so that the save includes this ending.
        ending.IsEnddingAchived = true;
        EnddingImg.sprite = Resources.Load<Sprite>("Enviroment/Others/EnddingPic/" + ending.EnddingName);
        AchivementSystem.Instance.SaveDate();
        string endingContent = string.Empty;
        Debug.Log("CharacterManager.Instance.CurrentLover" + CharacterManager.Instance.CurrentLover);
        if (CharacterManager.Instance.IsSingle)
        {
            endingContent = ending.SingleEnddingContent;
        }
        else
        {
            endingContent = ending.GirlFriendEnddingContent;
        }
        StartCoroutine(DoEndStr(endingContent));
    }

    IEnumerator DoEndStr(string endStr)
    {
        yield return StartCoroutine(Content.FadeIn(1f));
        // Sentences are split on the full-width semicolon. Text without one becomes a single
        // sentence, and an empty string still yields one empty sentence.
        string[] sentence = Regex.Split(endStr, "；");
        for (int i=0;i< sentence.Length;i++) {
            yield return StartCoroutine(DoSentense(sentence[i]));
        }
        StartCoroutine(ReturnToMainMenuButton.FadeIn(.5f));
    }

    

    public IEnumerator WaitForClick()
    {
        // Update only records a click while this flag is up, so clicks during fades or the
        // interval are ignored. Both flags are cleared afterwards, ready for the next sentence.
        ClickerContinueIsReady = true;
        while (!waitForClick) {
            yield return null;
        }
        waitForClick = false;
        ClickerContinueIsReady = false;
    }

    public IEnumerator DoSentense(string sentence)
    {
        
        SoundManager.Instance.PlayTapSound();
        Text temtext = Instantiate(TextPrefabs, TextBox);
        temtext.text = sentence;
        UIAnimation temAni = temtext.gameObject.AddComponent<UIAnimation>();
        // One frame passes so the new text gets its layout height before the box is resized.
        yield return null;
        AdjestHeight();
        yield return StartCoroutine(temAni.FadeIn(.5f));
        yield return new WaitForSeconds(TextInterval);
        yield return StartCoroutine(WaitForClick());
    }

    public void AdjestHeight() {
        // The box height is the sum of the child heights, plus spacing between children, plus
        // bottom padding. Three 40-high lines with spacing 10 and padding 20 give 120 + 20 + 20 =
        // 160.
        float height = 0;
        for(int i = 0; i < TextBox.childCount; i++) {
            height += TextBox.GetChild(i).GetComponent<RectTransform>().rect.height;
        }
        float temSpacing = (TextBox.childCount - 1) * TextBox.GetComponent<VerticalLayoutGroup>().spacing + TextBox.GetComponent<VerticalLayoutGroup>().padding.bottom;
        TextBox.GetComponent<RectTransform>().sizeDelta = new Vector2(TextBox.GetComponent<RectTransform>().sizeDelta.x, height+ temSpacing);
        TextBox.GetComponent<VerticalLayoutGroup>().SetLayoutVertical();
    }
}
