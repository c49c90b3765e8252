/*
 * Runs the game's dialogue UI. It opens and closes a scaled panel that holds a DialogueBox and a
 * sliding OptionBox. It also spawns short-lived message prefabs (CharacterWord, MyWord,
 * IfFinishSubject, NewOptionBox) under MessagePanel. Most public methods only start a coroutine,
 * and the coroutines chain with yield return, so each message finishes and its object is destroyed
 * before the next step (options, an event panel or a become-friend notice) begins. IsTalking and
 * CurrentSpeakCharacter are shared state: opening calls set them, DoCloseDialogue clears them, and
 * CharacterWord lines without an explicit speaker use CurrentSpeakCharacter.
 */
using UnityEngine;
using System.Xml; 
using System.Collections.Generic;
using System.Collections;
using MyTool;
using System;

public class DialogueManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance whose Awake runs; a later instance leaves it unchanged and is not
    /// destroyed.
    /// </summary>
    public static DialogueManager Instance;
    [SerializeField]
    private GameObject dialoguePanel;
    /// <summary>
    /// Speaker for CharacterSayCoroutine and the ShowGain variants; set by TalkWithCharacter and
    /// OpenDialoguePanel, and cleared to null by DoCloseDialogue.
    /// </summary>
    public Character CurrentSpeakCharacter;
    [SerializeField]
    private DialogueBox dialogueBox;
    /// <summary>
    /// True from the moment a panel-opening call starts its animation until DoCloseDialogue has
    /// finished scaling the panel out; read through GetIsTalking.
    /// </summary>
    private bool IsTalking = false;
    [SerializeField]
    private OptionBox optionbox;

    [SerializeField]
    private NewOptionBox newOptionBoxPrefabs;
    [SerializeField]
    private CharacterWord characterWordPrefabs;
    [SerializeField]
    private Transform MessagePanel;
    [SerializeField]
    private MyWord myWordPrefabs;

    [SerializeField]
    private IfFinishSubject iFSPrefabs;

    /// <summary>
    /// Replaced in LoadXml by the "MyWordSetting" document; the finish-study and finish-thesis
    /// messages take their text from it.
    /// </summary>
    XmlDocument doc = new XmlDocument();

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    private void Start()
    {
        IsTalking = false;
        // Loading is done in Start, after Awake, and needs InteractiveManager.Instance to be set
        // by then.
        LoadXml();
    }

    public void DoDialogue(Character character, string content)
    {
        // The item variants below skip this call, so they expect the panel to be open already.
        OpenDialoguePanelIfClosed();
        StartCoroutine(dialogueBox.DoContent(character, content));
    }

    public void DoDialogueAndCloseWhenEnd(Character character, string content)
    {
        OpenDialoguePanelIfClosed();
        StartCoroutine(dialogueBox.DoContentAndCloseWhenEnd(character, content));
    }

    //窗口关着时出现
    private void OpenDialoguePanelIfClosed()
    {
        // Only a closed panel is animated in and marks IsTalking; an open panel keeps its content
        // and state.
        if (!dialoguePanel.activeSelf)
        {
            IsTalking = true;
            StartCoroutine(dialoguePanel.GetComponent<UIAnimation>().ScaleHalfIn(0.3f));
        }
    }

    public void DoItemDialogueAndCloseWhenEnd(string content)
    {
        StartCoroutine(dialogueBox.DoItemContentAndCloseWhenEnd(content));
    }

    public void DoDialogueAndChangeOption(Character character, string content, List<OptionInfo> NewOptionInfoList)
    {
        OpenDialoguePanelIfClosed();
        StartCoroutine(dialogueBox.DoContentAndChangeOption(character, content, NewOptionInfoList));
    }

    public void DoItemDialogue(string content)
    {
        StartCoroutine(dialogueBox.DoItemContent(content));
    }

    public void DoItemDialogueAndChangeOption(string content, List<OptionInfo> NewOptionInfoList)
    {
        StartCoroutine(dialogueBox.DoItemContentAndChangeOption(content, NewOptionInfoList));
    }

    public void TalkWithCharacter(Character cha, List<OptionInfo> OptionInfoList)
    {
        // Stored before either branch, so later CharacterSay and ShowGain calls speak as this
        // character even when it is busy.
        CurrentSpeakCharacter = cha;
        // Zero or negative patience takes the busy branch, which says the busy text and shows no
        // options.
        if (cha.GetPatience > 0)
        {
            // The greeting is chosen by the relationship value's ToString name and looked up in
            // the character's own XML handle.
            string greeting = cha.myXmlhadle.FindGreetingText(cha.relationshipAndFavorite.GetRelationship.ToString());
            StartCoroutine(DoTalkWithCharacter(greeting, OptionInfoList));
        }
        else
        {
            string busyText = cha.myXmlhadle.FindImBusyText();
            StartCoroutine(CharacterSayCoroutine(busyText));
        }
    }

    public string FindItemInteractiveText(string ItemName)
    {
        // Reloads the "ItemDialogue" document on every call; this local doc hides the field of the
        // same name.
        XmlDocument doc = InteractiveManager.Instance.LoadXml("ItemDialogue");
        // The XPath "//" plus the name matches the first element with that tag anywhere in the
        // document, so the name must be a valid element name present there; otherwise
        // SelectSingleNode gives null and reading InnerText fails.
        XmlNode ChildNode = doc.SelectSingleNode("//" + ItemName);
        return ChildNode.InnerText;
    }

    public void InteratctiveWithItem(string ItemName, List<OptionInfo> OptionInfoList)
    {
        string content = FindItemInteractiveText(ItemName);
        StartCoroutine(DoInteratctiveWithItem(content, OptionInfoList));
    }

    public void TalkToNobody(string NobodyName, List<OptionInfo> OptionInfoList)
    {
        // A nobody's text comes from the same ItemDialogue document as an item's, keyed by
        // NobodyName.
        string content = FindItemInteractiveText(NobodyName);
        StartCoroutine(DoTalkToNobody(NobodyName, content, OptionInfoList));
    }

    private IEnumerator DoTalkToNobody(string NobodyName, string contents, List<OptionInfo> OptionInfoList)
    {
        // Waiting here keeps the spoken line's object from sharing the screen with the option box;
        // an empty list ends the exchange after the line.
        yield return StartCoroutine(DoSayNobodyWord(NobodyName, contents));
        if (OptionInfoList.Count > 0)
        {
            ShowOption(OptionInfoList);
        }
    }

    private IEnumerator DoInteratctiveWithItem(string contents, List<OptionInfo> OptionInfoList)
    {
        // Item text is spoken as the player's narration (MyWord), not by a named speaker.
        yield return StartCoroutine(SayMyWordCoroutine(contents));
        if (OptionInfoList.Count > 0)
        {
            ShowOption(OptionInfoList);
        }
    }

    private IEnumerator DoTalkWithCharacter(string contents, List<OptionInfo> OptionInfoList)
    {
        yield return StartCoroutine(CharacterSayCoroutine(contents));
        if (OptionInfoList.Count > 0)
        {
            ShowOption(OptionInfoList);
        }
    }

    public void ShowOption(List<OptionInfo> OptionInfoList)
    {
        // Each call adds a new NewOptionBox under MessagePanel, and nothing here removes it.
        NewOptionBox newOptionBox = Instantiate(newOptionBoxPrefabs, MessagePanel);
        newOptionBox.SetNewOptionBox(OptionInfoList);
    }

    public void CharacterSay(string contents)
    {
        StartCoroutine(CharacterSayCoroutine(contents));
    }

    public IEnumerator CharacterSayCoroutine(string contents)
    {
        // Each line gets a fresh CharacterWord, destroyed only after its DoContent coroutine ends,
        // so overlapping calls produce overlapping objects.
        CharacterWord cw = Instantiate(characterWordPrefabs, MessagePanel);
        // Uses CurrentSpeakCharacter, which is null after DoCloseDialogue until a talk or
        // panel-open call sets it again.
        yield return StartCoroutine(cw.DoContent(CurrentSpeakCharacter, contents));
        Destroy(cw.gameObject);
    }

    public void DoCharacterSayAndShowGain(string contents)
    {
        StartCoroutine(CharacterSayCoroutineAndShowGain(contents));
    }

    public void DoCharacterSayAndShowGainAndShowBecomeFriend(string contents)
    {
        StartCoroutine(CharacterSayAndShowGainAndShowBecomeFriend(contents));
    }

    /// <summary>
    /// Same as CharacterSayCoroutineAndShowGain, followed by a check for one pending become-friend
    /// message.
    /// </summary>
    public IEnumerator CharacterSayAndShowGainAndShowBecomeFriend(string contents)
    {
        CharacterWord cw = Instantiate(characterWordPrefabs, MessagePanel);
        yield return StartCoroutine(cw.DoContentAndShowGain(CurrentSpeakCharacter, contents));
        Destroy(cw.gameObject);
        // Checked only after the gain display ends, so entries pushed while the line was shown are
        // included.
        if (CharacterManager.Instance.BecomeFriendStack.Count != 0)
        {
            IfFinishSubject ifs = Instantiate(iFSPrefabs, MessagePanel);
            // C# evaluates arguments left to right, so the first argument gets the most recently
            // pushed of three entries; the stack must hold at least three.
            yield return StartCoroutine(ifs.ShowMessage(CharacterManager.Instance.BecomeFriendStack.Pop(), CharacterManager.Instance.BecomeFriendStack.Pop(), CharacterManager.Instance.BecomeFriendStack.Pop()));
            Destroy(ifs.gameObject);
        }
    }


    public IEnumerator CharacterSayCoroutineAndShowGain(string contents)
    {
        CharacterWord cw = Instantiate(characterWordPrefabs, MessagePanel);
        yield return StartCoroutine(cw.DoContentAndShowGain(CurrentSpeakCharacter, contents));
        Destroy(cw.gameObject);
    }

    /// <summary>
    /// Prepares a character conversation in this order: open animation, dialogue box cleared,
    /// option slots filled, then the option box snapped to hidePos. Loading must come before
    /// HideImmediate, because HideImmediate is what disables the freshly set buttons until
    /// ShowOption slides the box in.
    /// </summary>
    public void OpenDialoguePanel(Character Character, List<OptionInfo> OptionInfoList)
    {
        // Unlike OpenDialoguePanelIfClosed, this path starts the open animation and sets IsTalking
        // whether or not the panel is already active.
        IsTalking = true;
        CurrentSpeakCharacter = Character;
        //窗口出现
        StartCoroutine(dialoguePanel.GetComponent<UIAnimation>().ScaleHalfIn(0.3f));
        //清空对话
        dialogueBox.ClearDilagueBox();
        //加载选项
        optionbox.InitialOption(OptionInfoList);
        //关闭选项
        optionbox.HideImmediate();
    }

    /// <summary>
    /// Same sequence as OpenDialoguePanel for an item, except the box shows ItemName via SetItem
    /// and CurrentSpeakCharacter is left unchanged.
    /// </summary>
    public void OpenItemPanel(string ItemName, List<OptionInfo> OptionInfoList)
    {
        IsTalking = true;
        //窗口出现
        StartCoroutine(dialoguePanel.GetComponent<UIAnimation>().ScaleHalfIn(0.3f));
        //清空对话
        dialogueBox.ClearDilagueBox();
        //人物名字的改动
        dialogueBox.SetItem(ItemName);
        //加载选项
        optionbox.InitialOption(OptionInfoList);
        //关闭选项
        optionbox.HideImmediate(); ;
    }

    /// <summary>
    /// Shows one item text without loading options: the option box is hidden first, then the box is
    /// cleared and named, and DoItemContentJustOnce is started.
    /// </summary>
    public void OpenItemPanelAndJustShowOnce(string ItemName, string content)
    {
        IsTalking = true;
        //窗口出现
        StartCoroutine(dialoguePanel.GetComponent<UIAnimation>().ScaleHalfIn(0.3f));
        //关闭选项
        optionbox.HideImmediate(); ;
        //清空对话
        dialogueBox.ClearDilagueBox();
        //人物名字的改动
        dialogueBox.SetItem(ItemName);
        //出现对话
        StartCoroutine(dialogueBox.DoItemContentJustOnce(content));
    }

    public void CloseDialogue()
    {
        StartCoroutine(DoCloseDialogue());
    }

    /// <summary>
    /// IsTalking and CurrentSpeakCharacter are cleared only after ScaleHalfOut(0.3f) completes, so
    /// GetIsTalking still reports true during the close animation.
    /// </summary>
    public IEnumerator DoCloseDialogue()
    {
        yield return StartCoroutine(dialoguePanel.GetComponent<UIAnimation>().ScaleHalfOut(0.3f));
        IsTalking = false;
        CurrentSpeakCharacter = null;
    }

    /// <summary>
    /// Refills the option slots in place; it neither moves the box nor changes button
    /// interactivity.
    /// </summary>
    public void ReLoadOption(List<OptionInfo> NewOptionInfoList)
    {
        optionbox.InitialOption(NewOptionInfoList);
    }

    //可以外部-调用的
    public void ShowOption()
    {
        // Slides the persistent OptionBox in; this differs from the list overload, which spawns a
        // separate NewOptionBox.
        optionbox.Show();
    }

    public void HideOption()
    {
        // The box disables its buttons at once, before it starts moving.
        optionbox.Hide();
    }

    public bool GetIsTalking()
    {
        return IsTalking;
    }

    private void LoadXml()
    {
        doc = InteractiveManager.Instance.LoadXml("MyWordSetting");
    }

    //说话功能 旁白
    public void SayMyWord(string contents)
    {
        StartCoroutine(SayMyWordCoroutine(contents));
    }

    public void SayMyWordAndShowGain(string contents)
    {
        StartCoroutine(DoSayMyWordAndShowGain(contents));
    }

    public void SayMyWordAndDoSomething(string contents, Action action)
    {
        StartCoroutine(DoSayMyWordAndDoSomething(contents, action));
    }

    public IEnumerator DoSayMyWordAndShowGain(string contents)
    {
        MyWord mw = Instantiate(myWordPrefabs, MessagePanel);
        yield return StartCoroutine(mw.DoContentAndShowGain(contents));
        Destroy(mw.gameObject);
    }

    public IEnumerator DoSayMyWordAndDoSomething(string contents, Action action)
    {
        MyWord mw = Instantiate(myWordPrefabs, MessagePanel);
        // Uses the gain-showing variant, so the callback always follows a gain display.
        yield return StartCoroutine(mw.DoContentAndShowGain(contents));
        Destroy(mw.gameObject);
        // The action runs only after the line has finished and its object is gone.
        action();
    }

    public IEnumerator SayMyWordCoroutine(string contents)
    {
        MyWord mw = Instantiate(myWordPrefabs, MessagePanel);
        yield return StartCoroutine(mw.DoContent(contents));
        Destroy(mw.gameObject);
    }


    public void SayNobodyWord(string NobodyName, string WordContent)
    {
        StartCoroutine(DoSayNobodyWord(NobodyName, WordContent));
    }

    private IEnumerator DoSayNobodyWord(string NobodyName, string WordContent)
    {
        CharacterWord cw = Instantiate(characterWordPrefabs, MessagePanel);
        // DoNobodyContent takes a plain name, so nobody lines neither use nor change
        // CurrentSpeakCharacter.
        yield return StartCoroutine(cw.DoNobodyContent(NobodyName, WordContent));
        Destroy(cw.gameObject);
    }

    public void SayNobodyWordAndShowGain(string NobodyName, string WordContent)
    {
        StartCoroutine(DoSayNobodyWordAndShowGain(NobodyName, WordContent));
    }

    private IEnumerator DoSayNobodyWordAndShowGain(string NobodyName, string WordContent)
    {
        CharacterWord cw = Instantiate(characterWordPrefabs, MessagePanel);
        yield return StartCoroutine(cw.DoNobodyContentAndShowGain(NobodyName, WordContent));
        Destroy(cw.gameObject);
    }

    /// <summary>
    /// The three SayWordAndEventOccur overloads share one sequence: a spoken line, then the event
    /// panel, then at most one become-friend message. They differ only in the speaker: a named
    /// nobody here, a Character passed in directly, or the player's narration.
    /// </summary>
    public void SayWordAndEventOccur(string NobodyName, string WordContent, string EventContent)
    {
        StartCoroutine(DoSayWordAndEventOccur(NobodyName, WordContent, EventContent));
    }

    IEnumerator DoSayWordAndEventOccur(string NobodyName, string WordContent, string EventContent)
    {
        CharacterWord cw = Instantiate(characterWordPrefabs, MessagePanel);
        yield return StartCoroutine(cw.DoNobodyContent(NobodyName, WordContent));
        Destroy(cw.gameObject);
        // The event panel waits until the line's object has been destroyed.
        yield return StartCoroutine(MessageManager.Instance.ShowEventPanelCoroutine(EventContent));
        // Only one group of three entries is shown per sequence; any further entries stay on the
        // stack for a later check.
        if (CharacterManager.Instance.BecomeFriendStack.Count != 0)
        {
            IfFinishSubject ifs = Instantiate(iFSPrefabs, MessagePanel);
            yield return StartCoroutine(ifs.ShowMessage(CharacterManager.Instance.BecomeFriendStack.Pop(), CharacterManager.Instance.BecomeFriendStack.Pop(), CharacterManager.Instance.BecomeFriendStack.Pop()));
            Destroy(ifs.gameObject);
        }
    }

    public void SayWordAndEventOccur(Character character, string WordContent, string EventContent)
    {
        StartCoroutine(DoSayWordAndEventOccur(character, WordContent, EventContent));
    }

    IEnumerator DoSayWordAndEventOccur(Character character, string WordContent, string EventContent)
    {
        CharacterWord cw = Instantiate(characterWordPrefabs, MessagePanel);
        // Speaks as the passed character and leaves CurrentSpeakCharacter untouched.
        yield return StartCoroutine(cw.DoContent(character, WordContent));
        Destroy(cw.gameObject);
        yield return StartCoroutine(MessageManager.Instance.ShowEventPanelCoroutine(EventContent));
        if (CharacterManager.Instance.BecomeFriendStack.Count != 0)
        {
            IfFinishSubject ifs = Instantiate(iFSPrefabs, MessagePanel);
            yield return StartCoroutine(ifs.ShowMessage(CharacterManager.Instance.BecomeFriendStack.Pop(), CharacterManager.Instance.BecomeFriendStack.Pop(), CharacterManager.Instance.BecomeFriendStack.Pop()));
            Destroy(ifs.gameObject);
        }
    }

    public void CheckBecomeFriend()
    {
       
        StartCoroutine(DoCheckBecomeFriend());
    }

    /// <summary>
    /// Shows one pending become-friend message if the stack has entries; with an empty stack it
    /// ends at once.
    /// </summary>
    IEnumerator DoCheckBecomeFriend()
    {
        if (CharacterManager.Instance.BecomeFriendStack.Count != 0)
        {
            IfFinishSubject ifs = Instantiate(iFSPrefabs, MessagePanel);
            yield return StartCoroutine(ifs.ShowMessage(CharacterManager.Instance.BecomeFriendStack.Pop(), CharacterManager.Instance.BecomeFriendStack.Pop(), CharacterManager.Instance.BecomeFriendStack.Pop()));
            Destroy(ifs.gameObject);
        }
        else
        {
            yield break;
        }
    }

    public void SayWordAndEventOccur(string WordContent, string EventContent)
    {
        StartCoroutine(DoSayWordAndEventOccur(WordContent, EventContent));
    }

    IEnumerator DoSayWordAndEventOccur(string WordContent, string EventContent)
    {
        yield return StartCoroutine(SayMyWordCoroutine(WordContent));
        // The narration line has already been shown and destroyed by SayMyWordCoroutine before the
        // event panel starts.
        yield return StartCoroutine(MessageManager.Instance.ShowEventPanelCoroutine(EventContent));
        if (CharacterManager.Instance.BecomeFriendStack.Count != 0)
        {
            IfFinishSubject ifs = Instantiate(iFSPrefabs, MessagePanel);
            yield return StartCoroutine(ifs.ShowMessage(CharacterManager.Instance.BecomeFriendStack.Pop(), CharacterManager.Instance.BecomeFriendStack.Pop(), CharacterManager.Instance.BecomeFriendStack.Pop()));
            Destroy(ifs.gameObject);
        }
    }

    public void SayFinishThesis(string burdenStat)
    {
        StartCoroutine(DoSayFinishThesis(burdenStat));
    }

    IEnumerator DoSayFinishThesis(string burdenStat)
    {
        // Uses the same "学习完成" key as DoSayFinishStudy, passing burdenStat along with it; only the
        // event panel text differs, and no subjects are listed.
        string content = GlobalXmlHandle.GetContent(doc, "学习完成", burdenStat);
        yield return StartCoroutine(SayMyWordCoroutine(content));
        yield return StartCoroutine(MessageManager.Instance.ShowEventPanelCoroutine("你今天的写论文安排完成了，以下是今天的成果。"));
    }

    public void SayFinishStudy(string BurdenStat, List<Subject> FinishSubjectList)
    {
        StartCoroutine(DoSayFinishStudy(BurdenStat, FinishSubjectList));
    }

    private IEnumerator DoSayFinishStudy(string BurdenStat, List<Subject> FinishSubjectList)
    {
        string content = GlobalXmlHandle.GetContent(doc, "学习完成", BurdenStat);
        yield return StartCoroutine(SayMyWordCoroutine(content));
        yield return StartCoroutine(MessageManager.Instance.ShowEventPanelCoroutine("你今天的学习完成了，以下是学习成果"));
        if (FinishSubjectList.Count>0)
        {
            // Subjects are shown one after another; each IfFinishSubject is created, awaited and
            // destroyed before the next, and an empty list ends after the event panel.
            foreach (Subject item in FinishSubjectList)
            {
                IfFinishSubject ifs = Instantiate(iFSPrefabs, MessagePanel);
                yield return StartCoroutine(ifs.DoShowFinishSubject(item));
                Destroy(ifs.gameObject);
            }
        }
    }
}
