/*
 * One owned-cosmetic slot with a choose/return button: SetMyCosmetic shows the item's details,
 * icon and a reset button, DontHaveThis shows the empty state, and SelectThisCosmetic switches
 * between adding the item to the panel's chosen list and removing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCosmetic : MonoBehaviour
{
    public CosmeticPanel cosmeticPanel;
    public GameObject Cosmeticdetail;
    public Text CosmeticName;
    public Text CosmeticLevel;
    public Text CosmeticEffect;
    public Text ActionConsum;
    public Image CosmeticImg;
    public GameObject DontHave;
    public Button btn;
    public Sprite Choose;
    public Sprite Cancel;
    /// <summary>
    /// Reset to false by SetMyCosmetic, so every filled slot starts unchosen when the panel is
    /// enabled again.
    /// </summary>
    bool IsChosen;
    CosmeticClass thisCosmetic;
    public void SetMyCosmetic(CosmeticClass cosmeticClass)
    {
        Cosmeticdetail.SetActive(true);
        DontHave.SetActive(false);
        thisCosmetic = cosmeticClass;
        CosmeticImg.sprite = Resources.Load<Sprite>("Feifei/Cosmetics/"+ cosmeticClass.cosmeticName);
        CosmeticName.text = cosmeticClass.cosmeticName;
        CosmeticLevel.text = "等级：" + cosmeticClass.level;
        CosmeticEffect.text = "效果:魅力+" + cosmeticClass.Effect;
        ActionConsum.text = "行动力:" + cosmeticClass.ActionCosum;
        btn.image.sprite = Choose;
        btn.GetComponentInChildren<Text>().text = "选择";
        IsChosen = false;
    }

    public void DontHaveThis()
    {
        Cosmeticdetail.SetActive(false);
        DontHave.SetActive(true);
    }

    /// <summary>
    /// Each press flips the state: the first adds a row through CosmeticPanel.AddCosmetic and shows
    /// the return label, the next removes the rows for this item and shows the choose label again.
    /// </summary>
    public void SelectThisCosmetic()
    {
        if (IsChosen)
        {
            btn.image.sprite = Choose;
            btn.GetComponentInChildren<Text>().text = "选择";
            cosmeticPanel.RemoveCosmetic(thisCosmetic);
            IsChosen = false;
        }
        else
        {
            btn.image.sprite = Cancel;
            btn.GetComponentInChildren<Text>().text = "放回";
            cosmeticPanel.AddCosmetic(thisCosmetic);
            IsChosen = true;
        }
    }
}
