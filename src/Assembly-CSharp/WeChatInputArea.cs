/*
 * Manages the reply area under a chat. SetOption turns an XML list of reply options into numbered
 * ResponeOption buttons, resizes the area to fit, and arms a prompt that slides the chat up by the
 * growth. Choosing an option checks and pays its cost, appends the player's line to the current
 * chat text, slides the chat down, and hands the option's Dialogue node to
 * ChattingDirector.ChattingLoop. Costs are text entries separated by a full-width semicolon, each
 * a kind and an integer separated by a full-width colon.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Text.RegularExpressions;

public class WeChatInputArea : MonoBehaviour
{
    [SerializeField]
    private ChattingDirector chattingDirector;

    [SerializeField]
    private Text WaittingForInput;

    private float originHeight;

    private float DeltaHeight;

    private VerticalLayoutGroup verticalLayoutGroup;

    [SerializeField]
    private ResponeOption responeOption;

    private void OnEnable()
    {
        SetWeChatInputArea();
        
    }

    private void SetWeChatInputArea()
    {
        IsReadyToInput(false);

        verticalLayoutGroup = GetComponent<VerticalLayoutGroup>();

        AdjustHeight();

        // Taken after AdjustHeight, so the baseline is the area's height with whatever children
        // exist when it is enabled.
        originHeight = GetComponent<RectTransform>().sizeDelta.y;
    }

    private void IsReadyToInput(bool IsReady)
    {
        if (IsReady)
        {
            WaittingForInput.text = "点击回复。。。";
            WaittingForInput.GetComponent<Button>().interactable = true;
        }
        else
        {
            WaittingForInput.text = string.Empty;
            WaittingForInput.GetComponent<Button>().interactable = false;
        }
    }

    public void SetOption(XmlNodeList OptionList)
    {
        ClearOptions();

        // Options are numbered from 1 in XML order.
        int i = 1;
        
        foreach(XmlNode xmlNode in OptionList)
        {
            XmlElement el = (XmlElement)xmlNode;
            // Button text is the option name followed directly by its Consume text; each option
            // node needs a Consume child element.
            string text = el.GetAttribute("OptionName") + xmlNode.SelectSingleNode("./Consume").InnerText;
            ResponeOption option = Instantiate(responeOption, transform);
            option.SetOption(text, i.ToString(), delegate
            {
                // el and xmlNode are fresh per foreach iteration, so each button's callback picks
                // its own option.
                ChooseOption(el.GetAttribute("OptionName"), xmlNode);
            });
            i++;
        }
        AdjustHeight();
        IsReadyToInput(true);
        // Old listeners are removed so repeated SetOption calls don't stack several slide-ups on
        // one click.
        WaittingForInput.GetComponent<Button>().onClick.RemoveAllListeners();
        WaittingForInput.GetComponent<Button>().onClick.AddListener(delegate
        {
            chattingDirector.SlideUp(DeltaHeight);
            IsReadyToInput(false);
        });
        
    
    }

    private void AdjustHeight()
    {

        // Top padding counts for both ends, plus spacing between children, plus each child's
        // height: padding 10, spacing 5 and children of 40 and 60 give 20 + 5 + 100 = 125.
        float totalHeight = verticalLayoutGroup.padding.top * 2 + verticalLayoutGroup.spacing * (transform.childCount - 1);
        for (int i = 0; i<transform.childCount; i++)
        {

            totalHeight += transform.GetChild(i).GetComponent<RectTransform>().sizeDelta.y;
        }
        // Growth over the baseline, which the prompt's click passes to SlideUp.
        DeltaHeight = totalHeight - originHeight;
        GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, totalHeight);
        
    }

    private void ChooseOption(string PlayerRespone, XmlNode xmlNode)
    {
        string Consume =  xmlNode.SelectSingleNode("./Consume").InnerText;
        // When the cost can't be paid, nothing happens and the options stay on screen.
        if (CheckConsume(Consume))
        {
            chattingDirector.CurrentChatting.ChatMessageContent += "；$主角：" + PlayerRespone + "$";
            XmlNode DialogueList = xmlNode.SelectSingleNode("./Dialogue");
            chattingDirector.SlideDown();
            IsReadyToInput(false);
            StartCoroutine(chattingDirector.ChattingLoop(PlayerRespone, DialogueList));
        }
    }

    private bool CheckConsume(string str)
    {
        //判断是否足够支付
        if(str.Equals(string.Empty))
        {
            return true;
        }
        else
        {
            // Every entry is checked before any is paid, so a cost of both action points and cash
            // takes nothing unless both are affordable; unknown kinds are logged and skipped in
            // both passes, and each entry must hold a colon followed by an integer or the indexing
            // or int.Parse throws.
            string[] Consume = Regex.Split(str, "；");
            for (int i = 0; i < Consume.Length; i++)
            {
                string[] KindAndPrice = Regex.Split(Consume[i], "：");

                int Price = int.Parse(KindAndPrice[1]);
                switch (KindAndPrice[0])
                {
                    case "行动力":
                        if (!Timer.Instance.IsActionPointEnough(Price))
                        {
                            return false;
                        }
                        break;
                    case "现金":
                        if (!Player.Instance.IsMoneyEnough(Price))
                        {
                            return false;
                        }
                        break;
                    default:
                        Debug.LogError("SomethingWrong");
                        break;
                }
            }

            //完成支付
            for (int i = 0; i < Consume.Length; i++)
            {
                string[] KindAndPrice = Regex.Split(Consume[i], "：");

                int Price = int.Parse(KindAndPrice[1]);
                switch (KindAndPrice[0])
                {
                    case "行动力":
                        Timer.Instance.ActionPointComsume (Price);
                        break;
                    case "现金":
                        Player.Instance.SpendMoney(Price);
                        break;
                    default:
                        Debug.LogError("SomethingWrong");
                        break;
                }
            }
            return true;
        }
    }

    private void ClearOptions()
    {
        // Walks backwards because each removal shifts later indices; DestroyImmediate removes
        // children at once so a following AdjustHeight counts only what remains, and only
        // ResponeOption children go.
        for(int i = transform.childCount-1; i>=0; i--)
        {
            if(transform.GetChild(i).GetComponent<ResponeOption>() != null)
            {
                DestroyImmediate(transform.GetChild(i).gameObject);
            }
        }
    }

}
