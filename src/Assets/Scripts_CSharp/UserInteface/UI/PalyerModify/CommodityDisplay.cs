/*
 * Fills one shop tile from a Commodity. It loads the sprite from Resources by item name, sets the
 * name and price text, shows the owned badge, and makes a click open the item in the scene's
 * DetailBox.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommodityDisplay : MonoBehaviour
{
    public Image image;

     public Text CommodityName;

    public Text Price;

    public Text PriceTitle;

    public Image Owned;

    public Button button;

    public void SetCommodityDisplay(Commodity commodity)
    {
        try
        {
            image.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Commoditise/" + commodity.CommodityName);
        }
        catch(System.Exception e)
        {
            Debug.Log(e.Message);
        }
        CommodityName.text = commodity.CommodityName;
        // These items are not bought with money: the price is blanked and the title says how to
        // get them, with wording chosen by GameManager.Instance.packageFor.
        if(commodity.CommodityName == "爱尼玛电动车")
        {
            if (GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
            {
                PriceTitle.text = "快爆内兑换";
            }
            else
            {
                PriceTitle.text = "需兑换";
            }
            Price.text = string.Empty;
        }
        else if (commodity.CommodityName == "轮滑鞋" ||  commodity.CommodityName == "体重秤" || commodity.CommodityName == "多肉植物" || commodity.CommodityName == "健身哑铃" )
        {
            PriceTitle.text = "非卖品";
            Price.text = string.Empty;
        }
        else if(commodity.CommodityName == "桃花机械键盘" && GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
        {
            // For this package only the displayed name changes; the price still shows.
            CommodityName.text = "快爆定制键盘";
            Price.text = commodity.Price.ToString();
        }
        else
        {
            Price.text = commodity.Price.ToString();
        }
        if (commodity.GetIsOwned)
        {
            Owned.gameObject.SetActive(true);
        }
        else
        {
            Owned.gameObject.SetActive(false);
        }
        // A click plays the click sound and hands this commodity to the first DetailBox found.
        button.onClick.AddListener(() => 
        {
            SoundManager.Instance.PlayGameClickSound();
            FindObjectOfType<DetailBox>().ShowDetail(commodity);
        });
    }
}
