/*
 * Drives the makeup screen: on enable it fills the four owned-cosmetic slots from
 * InteractiveManager.Instance.MyCosmetics, clears the chosen list and sets a prompt. Choosing or
 * returning a cosmetic adds or removes a row in the chosen list, refreshes the summary display and
 * sets the character's line. Starting the makeup needs at least one chosen item and enough action
 * points, and the summary texts are parsed as integers for the cost and for the happiness and
 * charm gains applied when the timed action ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class CosmeticPanel : MonoBehaviour
{
    public MyCosmetic 口红;
    public MyCosmetic 眼霜;
    public MyCosmetic 面膜;
    public MyCosmetic 香水;
    public Cosmetic 已选择;
    public Text MyWord;
    public SelectCosmeticDisplay selectCosmeticDisplay;
    public Image SelectImgPrefabs;
    private Image SelectImg;
    public SingleCosmetic SingleCosmeticPrefabs;
    private SingleCosmetic CurrentSelectCosmetic;
    [HideInInspector]
    public bool TodayIsCosmetic;

    private void OnEnable()
    {
        SetCosmeticPanel();
    }

    private void SetCosmeticPanel()
    {
        // Every slot starts empty, then the loop fills the slot matching each owned item's type,
        // so with two items of one type the later one wins.
        口红.DontHaveThis();
        眼霜.DontHaveThis();
        面膜.DontHaveThis();
        香水.DontHaveThis();

        foreach (var item in InteractiveManager.Instance.MyCosmetics)
        {
            switch (item.cosmeticType)
            {
                case CosmeticType.口红:
                    口红.SetMyCosmetic(item);
                    break;
                case CosmeticType.眼霜:
                    眼霜.SetMyCosmetic(item);
                    break;
                case CosmeticType.面膜:
                    面膜.SetMyCosmetic(item);
                    break;
                case CosmeticType.香水:
                    香水.SetMyCosmetic(item);
                    break;
                default:
                    break;
            }
        }

        selectCosmeticDisplay.UpdateDisplay();
        已选择.ClearContent();
        SaySomething("今天该画个什么妆好呢。。。。");
    }

    #region 选择面板化妆品
    

    private void SelectIt(SingleCosmetic element)
    {
        CurrentSelectCosmetic = element;
        // One highlight image is created once, then moved under whichever item is selected.
        if (SelectImg == null)
        {
            SelectImg = Instantiate(SelectImgPrefabs, element.transform);
            SelectImg.transform.localPosition = Vector3.zero;
        }
        else
        {
            SelectImg.transform.SetParent(element.transform);
            SelectImg.transform.localPosition = Vector3.zero;
        }
        SaySomething(element.ThisCosmetic.WhenSelectWords);
    }


    /// <summary>
    /// Creates a new row for the cosmetic in the chosen list instead of moving an existing one.
    /// </summary>
    public void AddCosmetic(CosmeticClass cosmetic)
    {
        var singleCosmetic = Instantiate(SingleCosmeticPrefabs, 已选择.Content);
        singleCosmetic.SetCosmetic(cosmetic);
        selectCosmeticDisplay.UpdateDisplay();
        SaySomething(cosmetic.WhenSelectWords);
    }

    public void RemoveCosmetic(CosmeticClass cosmetic)
    {
        已选择.RemoveCosmetic(cosmetic);
        selectCosmeticDisplay.UpdateDisplay();
        SaySomething("不用这个化妆品也行，省得麻烦。");
    }

    public void AddToUse()
    {
        if (CurrentSelectCosmetic != null)
        {
            // Moves the selected item itself into the chosen list, so it leaves the list it was
            // in.
            Cosmetic.TransferSingleCosmetic(CurrentSelectCosmetic, 已选择);
            selectCosmeticDisplay.UpdateDisplay();
        }
        else
        {
            SaySomething("还没选好化妆品呢，先在左边列表里点击一样化妆品吧。");
        }
    }
    #endregion

    public void BegginToCosmeta()
    {
        if(已选择.Content.childCount > 0)
        {
            // The panel closes before the action-point check, so it is closed even when points are
            // short.
            InteractiveManager.Instance.CloseCosmeticPanel();
            if (Timer.Instance.IsActionPointEnough(int.Parse(selectCosmeticDisplay.ActionPointConsum.text)))
            {
                // The callback runs when the long action finishes: it marks today as made up,
                // spends the points, grants the gains read from the summary texts and speaks one
                // of three random lines.
                Timer.Instance.ActionPointComsumeLong(() => {

                    InteractiveManager.Instance.TodayIsCosmetic();
                    Timer.Instance.ActionPointComsume(int.Parse(selectCosmeticDisplay.ActionPointConsum.text));
                    Player.Instance.playerPropertise.HappinessRecover(int.Parse(selectCosmeticDisplay.HappinessGain.text));
                    Player.Instance.playerPropertise.GainCharmAndTalk(int.Parse(selectCosmeticDisplay.CharmGain.text));
                    string[] words = new string[] { "嗯~！今天我也是美美哒！", "终于可以开开心心出门了~！" , "化妆就是这样子呢，麻烦并快乐着~" };
                    var word = words[UnityEngine.Random.Range(0, words.Length)];
                    DialogueManager.Instance.SayMyWordAndShowGain(word);
                }, "化妆中");
            }
        }
        else
        {
            MessageManager.Instance.ShowMessageImmediate("请先选择至少一样化妆品！",MessageColor.Red);
        }

    }

    private void SaySomething(string Words)
    {
        this.MyWord.text = Words;
    }
}
