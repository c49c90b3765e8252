/*
 * Shows the outcome of a student union task or a promotion, then waits for a click to close.
 * SetWorkResultPanel or SetPromoteResult fills the panel and resets the click flags, so one of
 * them must run before ShowUP. ShowUP scales the panel in, fades in the continue hint and waits
 * for a click. It then closes the parent WorkPanel and asks DialogueManager to check for new
 * friendships.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WorkResultPanel : MonoBehaviour
{
    public GameObject FinishWork;
    public GameObject Promote;
    public List<Text> NormalResultTextList;
    public List<Text> ExResultTextList;
    public Image Portrait;
    public Text NomalText;
    public UIAnimation ClickContinue;
    public Text CharacterWord;
    public GameObject ExReward;
    public Text PromoteText;
    bool ClickerContinueIsReady;
    bool waitForClick;
    // Update is called once per frame
    void Update()
    {
        if (ClickerContinueIsReady)
        {
            // Clicks count only after the continue hint has faded in, because ShowContinue sets
            // the ready flag at its end.
            if (Input.GetMouseButtonDown(0))
            {
                waitForClick = true;
            }
        }
    }

    public IEnumerator ShowUP()
    {
        this.gameObject.SetActive(true);
        yield return StartCoroutine(GetComponent<UIAnimation>().ScaleIn(0.2f));
       yield return ShowContinue();
        while (!waitForClick)
        {
            yield return null;
        }
        yield return StartCoroutine(GetComponent<UIAnimation>().ScaleOut(0.2f));
        GetComponentInParent<WorkPanel>().Close();
        DialogueManager.Instance.CheckBecomeFriend();
    }

    IEnumerator ShowContinue()
    {
        yield return StartCoroutine(ClickContinue.FadeIn(0.5f));
        ClickerContinueIsReady = true;
    }

    public void SetPromoteResult()
    {
        FinishWork.gameObject.SetActive(false);
        Promote.gameObject.SetActive(true);
        ClickerContinueIsReady = false;
        waitForClick = false;
        // The promotion grants 25 charm every time this is called.
        Player.Instance.playerPropertise.GainCharm(25);
        // The old rank is the StudentUnionClass value one below the current one, so the text
        // depends on that enum's order; a current value of 3 names value 2 as the previous rank.
        PromoteText.text = "恭喜你晋升了，你从“"+((StudentUnionClass)((int)GameManager.Instance.officeManager.studentInformation.UnionClass-1)).ToString() + 
            "”晋升成为了“"+ GameManager.Instance.officeManager.studentInformation.UnionClass.ToString()+"”";
        if (GameManager.Instance.officeManager.studentInformation.UnionClass.Equals(StudentUnionClass.会长))
        {
            AchivementSystem.Instance.MakeAchivement("会长你好");
        }
        if (GameManager.Instance.officeManager.studentInformation.UnionClass.Equals(StudentUnionClass.副会长))
        {
            AchivementSystem.Instance.MakeAchivement("得力助手");
        }
    }

    /// <summary>
    /// 在这里设置
    /// </summary>
    public void SetWorkResultPanel(OfficeTask info)
    {
        FinishWork.gameObject.SetActive(true);
        Promote.gameObject.SetActive(false);
        ClickerContinueIsReady = false;
        waitForClick = false;
        int i = 0;
        // Effects fill the normal lines in order, and the remaining lines are blanked. The task
        // must not have more effects than NormalResultTextList has lines.
        foreach (var item in info.GetTaskEffects)
        {
            NormalResultTextList[i].text = GameManager.Instance.GetNewTaskEffectStr(item);
            i++;
        }
        for (; i < NormalResultTextList.Count; i++)
        {
            NormalResultTextList[i].text = string.Empty;
        }
        if (info.GetTaskType == TaskType.Character)
        {
            Debug.Log(info.GetStudentUnionDepartment);
            // Only these two departments set the extra reward. For any other department of a
            // character task, the portrait, texts and ExReward stay as the previous result left
            // them.
            switch (info.GetStudentUnionDepartment)
            {
                case StudentUnionDepartment.体育部:
                    Debug.Log("阿成成果");
                    Portrait.sprite= Resources.Load<Sprite>("Feifei/ChracterPortrait/阿成");
                    NomalText.gameObject.SetActive(false);
                    ExReward.SetActive(true);
                    CharacterWord.text = "实在是太感谢了！多亏有你。";
                    // Rewards are granted here, when the panel is filled, not when it is
                    // dismissed.
                    CharacterManager.Instance.GetCharacter("阿成").relationshipAndFavorite.FavoriteDegreeIncreaseAndNoDisplay(8);
                    ExResultTextList[0].text = "与阿成好感度+8";
                    Player.Instance.GainMoney(200);
                    ExResultTextList[1].text = "现金+200";
                    break;
                case StudentUnionDepartment.宣传部:
                    Debug.Log("小伟成果");
                    Portrait.sprite = Resources.Load<Sprite>("Feifei/ChracterPortrait/小伟");
                    NomalText.gameObject.SetActive(false);
                    ExReward.SetActive(true);
                    CharacterWord.text = "菲菲，果然你最好了。";
                    CharacterManager.Instance.GetCharacter("小伟").relationshipAndFavorite.FavoriteDegreeIncreaseAndNoDisplay(8);
                    ExResultTextList[0].text = "与小伟好感度+8";
                    Player.Instance.playerPropertise.GainMenmery(100);
                    ExResultTextList[1].text = "记忆力+100";
                    break;
            }
        }
        else
        {
            NomalText.gameObject.SetActive(true);
            ExReward.SetActive(false);
        }
    }
}
