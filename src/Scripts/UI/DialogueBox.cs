/*
 * Shows dialogue in a UI panel with a typewriter effect and click-to-continue. Each public
 * coroutine splits its text on the full-width semicolon into sentences, types each one and waits
 * for a left click. It then ends by showing the options, loading new options or closing the
 * dialogue through DialogueManager. The character variants also fill the name, relationship and
 * favour labels, while the item variants leave the header to SetItem. All coroutines run through
 * StartCoroutine on this component and share the click flag and the text buffer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class DialogueBox : MonoBehaviour{
    public Text Content;
    public Text CharacterName;

    public Text ClickerContinue;

    public Text Relationship;

    public Text FavoriteDegree;

    /// <summary>
    /// Set only after the continue prompt has faded in, so clicks while a sentence is still typing
    /// are ignored.
    /// </summary>
    bool ClickerContinueIsReady;

    /// <summary>
    /// Latched by Update on a left click and cleared by the waiting loop once it is consumed.
    /// </summary>
    bool waitForClick;

    /// <summary>
    /// Reused buffer that holds the part of the current sentence typed so far.
    /// </summary>
    protected System.Text.StringBuilder output = new System.Text.StringBuilder();
    //文字输出速度
    [SerializeField]
    protected float WriteCharacterSpeed;

    void Update(){
        if(ClickerContinueIsReady && Input.GetMouseButtonDown(0)){
            waitForClick = true;
        }
    }

    /// <summary>
    /// Hides the options first so they cannot be picked while text plays, and shows them again
    /// after the last click.
    /// </summary>
    public IEnumerator DoContent(Character character,string content){

        CharacterName.text = character.GetCharacterName;

        Relationship.text = "关系：" + character.relationshipAndFavorite.GetRelationship.ToString();
        FavoriteDegree.text = "好感度：" + character.relationshipAndFavorite.GetFavoriteDegree.ToString();

        DialogueManager.Instance.HideOption();


        // The separator has no regex meaning, so this works as a plain split. Empty content still
        // yields one empty sentence, and a trailing separator adds an empty final sentence; each
        // of these needs its own click.
        string[] sentence = Regex.Split(content, "；");

        for(int i=0;i<sentence.Length;i++){
            yield return StartCoroutine(DoSentence(sentence[i]));

            //等待鼠标左键点击
            while(!waitForClick){
                yield return null;
            }

            waitForClick = false;

            // Hides the prompt and drops the ready flag before the next sentence starts.
            yield return StartCoroutine(HideContinueText());
        }

        DialogueManager.Instance.ShowOption();
    }

    public IEnumerator DoContentAndCloseWhenEnd(Character character ,string content){

        CharacterName.text = character.GetCharacterName;

        Relationship.text = "关系：" + character.relationshipAndFavorite.GetRelationship.ToString();
        FavoriteDegree.text = "好感度：" + character.relationshipAndFavorite.GetFavoriteDegree.ToString();

        DialogueManager.Instance.HideOption();


        string[] sentence = Regex.Split(content, "；");

        for(int i=0;i<sentence.Length;i++){
            yield return StartCoroutine(DoSentence(sentence[i]));

            //等待鼠标左键点击
            while(!waitForClick){
                yield return null;
            }

            waitForClick = false;

            yield return StartCoroutine(HideContinueText());
        }

        DialogueManager.Instance.CloseDialogue();
    }


    public IEnumerator DoItemContentAndCloseWhenEnd(string content){
        DialogueManager.Instance.HideOption();

        string[] sentence = Regex.Split(content, "；");

        for(int i=0;i<sentence.Length;i++){
            yield return StartCoroutine(DoSentence(sentence[i]));

            //等待鼠标左键点击
            while(!waitForClick){
                yield return null;
            }

            waitForClick = false;

            yield return StartCoroutine(HideContinueText());
        }

        DialogueManager.Instance.CloseDialogue();
    }

    /// <summary>
    /// Blanks the header and the typed text but leaves the options and the prompt as they are.
    /// </summary>
    public void ClearDilagueBox(){
        CharacterName.text = string.Empty;
        Relationship.text = string.Empty;
        FavoriteDegree.text = string.Empty;
        Content.text = string.Empty;
    }

    /// <summary>
    /// Sets the header for item text; call it before the item coroutines, which do not touch the
    /// header.
    /// </summary>
    public void SetItem(string itemName){
        CharacterName.text = itemName;
        Relationship.text = string.Empty;
        FavoriteDegree.text = string.Empty;
    }

    public IEnumerator DoItemContent(string content){
        DialogueManager.Instance.HideOption();

        string[] sentence = Regex.Split(content, "；");

        for(int i=0;i<sentence.Length;i++){
            yield return StartCoroutine(DoSentence(sentence[i]));

            //等待鼠标左键点击
            while(!waitForClick){
                yield return null;
            }

            waitForClick = false;

            yield return StartCoroutine(HideContinueText());
        }

        DialogueManager.Instance.ShowOption();
    }

    /// <summary>
    /// Unlike the other item variants, it leaves option visibility alone and closes the dialogue at
    /// the end.
    /// </summary>
    public IEnumerator DoItemContentJustOnce(string content){

        string[] sentence = Regex.Split(content, "；");

        for(int i=0;i<sentence.Length;i++){
            yield return StartCoroutine(DoSentence(sentence[i]));

            //等待鼠标左键点击
            while(!waitForClick){
                yield return null;
            }

            waitForClick = false;

            yield return StartCoroutine(HideContinueText());
        }

        DialogueManager.Instance.CloseDialogue();
    }

    //文字输出完成及按任意处继续后，改变有按钮对话选项
    public IEnumerator DoContentAndChangeOption(Character character,string content ,List<OptionInfo> NewOptionInfoList){

        CharacterName.text = character.GetCharacterName;

        Relationship.text = "关系：" + character.relationshipAndFavorite.GetRelationship.ToString();
        FavoriteDegree.text = "好感度：" + character.relationshipAndFavorite.GetFavoriteDegree.ToString();

        DialogueManager.Instance.HideOption();

        string[] sentence = Regex.Split(content, "；");

        for(int i=0;i<sentence.Length;i++){
            yield return StartCoroutine(DoSentence(sentence[i]));

            //等待鼠标左键点击
            while(!waitForClick){
                yield return null;
            }

            waitForClick = false;

            yield return StartCoroutine(HideContinueText());
        }
        // The new options are loaded only after the last sentence is dismissed and before they are
        // shown, so the old set never reappears.
        DialogueManager.Instance.ReLoadOption(NewOptionInfoList);
        DialogueManager.Instance.ShowOption();
    }

    public IEnumerator DoItemContentAndChangeOption(string content ,List<OptionInfo> NewOptionInfoList){
        DialogueManager.Instance.HideOption();

         string[] sentence = Regex.Split(content, "；");

        for(int i=0;i<sentence.Length;i++){
            yield return StartCoroutine(DoSentence(sentence[i]));

            //等待鼠标左键点击
            while(!waitForClick){
                yield return null;
            }

            waitForClick = false;

            yield return StartCoroutine(HideContinueText());
        }

        DialogueManager.Instance.ReLoadOption(NewOptionInfoList);
        DialogueManager.Instance.ShowOption();
    }


    /// <summary>
    /// Types one character per delay of 1 / WriteCharacterSpeed seconds. A speed of 20 gives 0.05
    /// seconds per character, and a speed of 0 gives an infinite wait.
    /// </summary>
    IEnumerator DoSentence(string sentence){
        yield return StartCoroutine(HideContinueText());

        // Empties the buffer so the new sentence does not append to the previous one.
        output.Remove(0,output.Length);

        for(int i=0;i<sentence.Length;i++){
            string letter= sentence.Substring(i,1);
            output.Append(letter);
            Content.text = output.ToString();
            yield return new WaitForSeconds(1/WriteCharacterSpeed);
        }

        yield return StartCoroutine(ShowContinueText());

    }

    /// <summary>
    /// The ready flag is set only after the 0.1 second fade finishes.
    /// </summary>
    IEnumerator ShowContinueText(){
        yield return StartCoroutine(ClickerContinue.GetComponent<UIAnimation>().FadeIn(0.1f));
        ClickerContinueIsReady = true;
    }

    IEnumerator HideContinueText(){
        ClickerContinueIsReady = false;
        yield return StartCoroutine(ClickerContinue.GetComponent<UIAnimation>().FadeOut(0.1f));
    }
}
