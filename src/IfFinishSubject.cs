/*
 * Pops up a congratulation card and waits for the player to dismiss it. ShowMessage takes any
 * texts, and DoShowFinishSubject builds them from a finished subject and its rewards. Both scale
 * the card in and ignore input for half a second. They then wait until a held mouse button or the
 * Comfirm button sets ClickComfirm, and scale the card out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IfFinishSubject : MonoBehaviour
{
    [SerializeField]
    private Text Title;
    [SerializeField]
    private Text Discrip;
    [SerializeField]
    private Text MyWord;
    [SerializeField]
    private Text Reward;
    UIAnimation animator;

    bool ReadyToClick;
    bool ClickComfirm;
    private void Awake()
    {
        animator = GetComponent<UIAnimation>();
    }

    // Update is called once per frame
    void Update()
    {
        if(ReadyToClick)
        {
            // GetMouseButton is true while the button is held, so a press still held when
            // ReadyToClick turns on dismisses the card at once.
            if(Input.GetMouseButton(0))
            {
                ClickComfirm = true;
            }
        }
    }

    /// <summary>
    /// Dismisses the card at any point, even during the opening delay.
    /// </summary>
    public void Comfirm()
    {
        ClickComfirm = true;
    }

    public IEnumerator ShowMessage(string description,string myWord,string reward)
    {
        SoundManager.Instance.PlayGameClickSound();
        ReadyToClick = false;
        ClickComfirm = false;
        Title.text = "太棒啦！";
        Discrip.text = description;
        MyWord.text = myWord;
        Reward.text = reward;
        yield return StartCoroutine(animator.ScaleIn(0.2f));
        yield return new WaitForSeconds(0.5f);
        ReadyToClick = true;
        while (!ClickComfirm)
        {
            yield return null;
        }
        yield return StartCoroutine(animator.ScaleOut(0.2f));
    }

    public IEnumerator DoShowFinishSubject(Subject subject)
    {
        SoundManager.Instance.PlayGameClickSound();
        ReadyToClick = false;
        ClickComfirm = false;
        Title.text = "太棒啦！";
        Discrip.text = "你的" + subject.GetSubjectName + "课程完全掌握啦！";
        MyWord.text = "这门课程学完，你融会贯通。从这门课程里获取的知识将会影响你一生。";
        Reward.text = GetSubjectRewardStr(subject.FinishPropertiseReward);
        yield return StartCoroutine(animator.ScaleIn(0.2f));
        yield return new WaitForSeconds(0.5f);
        ReadyToClick = true;
        while (!ClickComfirm)
        {
            yield return null;
        }
        yield return StartCoroutine(animator.ScaleOut(0.2f));
    }

    /// <summary>
    /// Joins the rewards with two spaces between them and none after the last. 编程 is shown without
    /// the plus sign or the 每天 suffix, so entries (A, 5) and (编程, 3) give "A:+5每天  编程:3".
    /// </summary>
    string GetSubjectRewardStr(List<PropertiseAndValue> FinishPropertiseReward)
    {
        int i = 0;
        string rewardStr = string.Empty;
        foreach (var item in FinishPropertiseReward)
        {
            i++;
            if (i == FinishPropertiseReward.Count)
            {
                if (!item.propertyName.Equals(角色属性名.编程))
                {
                    rewardStr += item.propertyName.ToString() + ":+" + (item.value).ToString()+"每天";
                }
                else
                {
                    rewardStr += item.propertyName.ToString() + ":" + (item.value).ToString();
                }
            }
            else
            {
                if (!item.propertyName.Equals(角色属性名.编程))
                {
                    rewardStr += item.propertyName.ToString() + ":+" + (item.value).ToString() + "每天" + "  ";
                }
                else
                {
                    rewardStr += item.propertyName.ToString() + ":" + (item.value).ToString() + "  ";
                }
            }
        }
        return rewardStr;
    }
 }
