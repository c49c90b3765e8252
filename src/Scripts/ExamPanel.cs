/*
 * Runs an exam-day sequence inside a growing text box. Intro sentences each wait for a click, then
 * three random options appear and SubjectManager runs the exam. A results panel follows, and
 * finally either a game-over panel or a closing text and the next-year button. The sequence
 * restarts from a reset state every time the object is enabled. Update turns a click into
 * waitForClick only while ClickerContinueIsReady is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Text.RegularExpressions;

public class ExamPanel : MonoBehaviour
{
    public Transform TextBox;
    public Text SingelTextPrefabs;
    public ButtonPanel buttonPanel;
    public UIAnimation 考试日Text;
    public UIAnimation 考试中text;
    public UIAnimation Bg;
    public ExamResultPanel ExamResultPanel;
    public Button NextYearButton;
    public UIAnimation GameOverPanel;

    float OriginHeight;

    [SerializeField]
    protected float WriteCharacterSpeed;
    
    private bool  ClickerContinueIsReady;
    private bool waitForClick;

    bool IsButtonClick;

    protected StringBuilder output = new StringBuilder();

    string[] contentArray =
    {
       "今天是考试日，不知不觉，一个学期就过去了。；也不知道自己到底做了些什么，时间就是这样，偷偷地从指尖溜走。；距离正式发卷还有一点时间，我现在该干点什么？"
    };

    string[] OptionTitleArray =
    {
        "深呼吸，放松",
        "抓紧再看会书",
        "求老天保佑",
        "看窗外发呆",
        "和前座同学聊会天"
    };  

    void Update()
    {
        if (ClickerContinueIsReady && Input.GetMouseButtonDown(0))
        {
            waitForClick = true;
        }
    }

    /// <summary>
    /// The designed box height is captured once, so each run resets to it and AjustTextBoxHeight
    /// never shrinks below it.
    /// </summary>
    private void Awake()
    {
        OriginHeight = TextBox.GetComponent<RectTransform>().sizeDelta.y;
    }
    
    void OnEnable()
    {
        ExamBeggin();
    }

    void ExamBeggin()
    {
        StartCoroutine(DoExamBeggin());
    }

    void SetExamPanelAtBegginning()
    {
        DestroyChildObject(TextBox);
        NextYearButton.gameObject.SetActive(false);
        GameOverPanel.gameObject.SetActive(false);
        TextBox.GetComponent<RectTransform>().sizeDelta = new Vector2(TextBox.GetComponent<RectTransform>().sizeDelta.x, OriginHeight);
        IsButtonClick = false;
        waitForClick = false;
    }

    IEnumerator DoExamBeggin()
    {
        SetExamPanelAtBegginning();
        yield return new WaitForSeconds(0.75f);      
        yield return StartCoroutine(Bg.FadeIn(0.2f));
        string content = SelectContent();
        // Splits on the full-width semicolon; the single content string has three parts, so three
        // Text instances appear one click apart before the options.
        string[] sentence = Regex.Split(content, "；");
        //播放全部内容，每个；都显示完才显示button
        for (int i = 0; i < sentence.Length; i++)
        {
            Text Content = Instantiate(SingelTextPrefabs, TextBox);
            yield return StartCoroutine(DoSentence(Content,sentence[i]));
            while (!waitForClick)
            {
                yield return null;
            }
            waitForClick = false;
            yield return StartCoroutine(HideContinueText(Content.GetComponentInChildren<UIAnimation>()));
        }
        
        // The option panel becomes another child of the box, and the height is recomputed to fit
        // it; clicking any option only sets IsButtonClick.
        ButtonPanel optionPanel = Instantiate(buttonPanel,TextBox);
        AjustTextBoxHeight();
        optionPanel.SetButtonPanel(SelectOptionTitle(),()=>{ButtonClick();});
        
        while (!IsButtonClick)
        {
            yield return null;
        }
        
        //考试环节
        yield return StartCoroutine(Bg.FadeOut(0.2f));
        yield return StartCoroutine(考试中text.FadeInAndOut(1f));
        DestroyChildObject(TextBox);
        SubjectManager.Instance.ExamBeggin();
        yield return StartCoroutine(Bg.FadeIn(0.2f));
        //交代考试结束
        {
            Text Content = Instantiate(SingelTextPrefabs, TextBox);
            yield return StartCoroutine(DoSentence(Content, "考试结束了，下面是你的成绩。"));
            while (!waitForClick)
            {
                yield return null;
            }

            waitForClick = false;
            yield return StartCoroutine(HideContinueText(Content.GetComponentInChildren<UIAnimation>()));
        }
        //展示成绩
        ExamResultPanel resultPanel = Instantiate(ExamResultPanel, TextBox);
        yield return StartCoroutine(resultPanel.GetComponent<UIAnimation>().FadeIn(0.5f));
        AjustTextBoxHeight();
        //检测游戏有没有结束，或者下一年
        if (SubjectManager.Instance.CheckGameIsOver())
        {
            StartCoroutine(GameOverPanel.ScaleIn(0.2f));
        }
        else
        {
            Text Content = Instantiate(SingelTextPrefabs, TextBox);
            yield return StartCoroutine(DoSentence(Content, SubjectManager.Instance.GetVocationResultText()));
            while (!waitForClick)
            {
                yield return null;
            }
            waitForClick = false;
            yield return StartCoroutine(HideContinueText(Content.GetComponentInChildren<UIAnimation>()));
            StartCoroutine(NextYearButton.GetComponent<UIAnimation>().FadeIn(0.5f));
        }
    }
    
    /// <summary>
    /// Destroy takes effect at the end of the frame, so childCount stays constant during the
    /// backward loop.
    /// </summary>
    void DestroyChildObject(Transform target)
    {
        for (int i = target.childCount - 1; i >= 0; i--)
        {
            Destroy(target.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Adds up the child heights, the spacing between children and the top padding, and grows the
    /// box only when the sum exceeds OriginHeight. Children of 100, 60 and 80 with spacing 10 and
    /// top padding 20 give 280. With OriginHeight 300 the box stays as it is; with 250 it becomes
    /// 280.
    /// </summary>
    void AjustTextBoxHeight()
    {
        float height = 0;
        for (int i = TextBox.childCount - 1; i >= 0; i--)
        {
            height += TextBox.GetChild(i).GetComponent<RectTransform>().sizeDelta.y;
        }
        height += TextBox.GetComponent<VerticalLayoutGroup>().spacing * (TextBox.childCount - 1) + TextBox.GetComponent<VerticalLayoutGroup>().padding.top ;
        if (height > OriginHeight)
        {
            TextBox.GetComponent<RectTransform>().sizeDelta = new Vector2(TextBox.GetComponent<RectTransform>().sizeDelta.x, height);
        }
    }

    string SelectContent()
    {
        return contentArray[UnityEngine.Random.Range(0, contentArray.Length)];
    }

    void ButtonClick()
    {
        IsButtonClick = true;
    }

    /// <summary>
    /// Draws 3 distinct titles by picking from a pool of indexes and removing each pick. From
    /// [0,1,2,3,4], position 2 takes index 2 and leaves [0,1,3,4]; position 3 then takes index 4.
    /// Remove deletes by value, which works because the indexes are unique.
    /// </summary>
    List<string> SelectOptionTitle()
    {
        List<int> optionIndexes =new List<int>();
        for (int i = 0; i < OptionTitleArray.Length; i++)
        {
            optionIndexes.Add(i);
        }

        List<string> returnList = new List<string>();
        
        for (int i = 0; i < 3; i++)
        {
            int index =optionIndexes[UnityEngine.Random.Range(0, optionIndexes.Count)];
            optionIndexes.Remove(index);
            returnList.Add(OptionTitleArray[index]);
        }

        return returnList;
    }

    /// <summary>
    /// The whole sentence appears at once with a fade-in, and only then is the click check armed.
    /// </summary>
    IEnumerator DoSentence(Text Content,string sentence)
    {
        Content.text = sentence;
        
        yield return StartCoroutine(Content.GetComponent<UIAnimation>().FadeIn(0.5f));
        ClickerContinueIsReady = true;
    }

    IEnumerator NewDoSentence(Text Content,string sentence)
    {
        output.Remove(0, output.Length);
        for (int i = 0; i < sentence.Length; i++)
        {
            string letter = sentence.Substring(i, 1);
            output.Append(letter);
            Content.text = output.ToString();
            yield return new WaitForSeconds(1 / WriteCharacterSpeed);
        }
        AjustTextBoxHeight();
        Content.transform.GetChild(0).gameObject.SetActive(true);
        yield return StartCoroutine(ShowContinueText(Content.GetComponentInChildren<UIAnimation>()));
    }

    IEnumerator ShowContinueText(UIAnimation ContinueText)
    {
        yield return StartCoroutine(ContinueText.FadeIn(0.1f));
        ClickerContinueIsReady = true;
    }

    /// <summary>
    /// Only disarms the click check and waits one frame.
    /// </summary>
    IEnumerator HideContinueText(UIAnimation ContinueText)
    {
        ClickerContinueIsReady = false;
        yield return null;
    }
}
