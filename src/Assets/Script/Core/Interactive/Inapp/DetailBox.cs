/*
 * Shows one shop commodity in a detail panel and sets up its single button by how the item is
 * obtained: bought, exchanged, or unlocked by watching ads three times. ShowDetail stores the
 * commodity in CurrentShowCommodity, fills the texts and rewires the button. The button handlers
 * and GetCommodyByAds act on that stored commodity, then call ShowDetail again to refresh the
 * button state. Ad progress for each item is kept in PlayerPrefs under a key built from the
 * commodity name. The panel is cleared on enable, so ShowDetail must run before any action method.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DetailBox : MonoBehaviour
{
    public Text CommodityName;
    public Text Detail;
    public Text Effect;
    public Text Price;
    public Image image;
    public Button BuyButton;

    Commodity CurrentShowCommodity;//方便广告，既当前展示的商品类型，通过此可以获取商品，在上面买

    private string ExChangeUrl4399 = "http://fahao.4399.cn/libao-wap-id-75954.html?from=singlemessage";
    private string ExChangeUrlKuaibao = "https://m.3839.com/article/893297.html";
    private void OnEnable()
    {
        // Enabling sets CurrentShowCommodity to null, so every action needs a fresh ShowDetail
        // first.
        ClearDetailBox();
    }
    void ClearDetailBox()
    {
        image.gameObject.SetActive(false);
        CommodityName.text = string.Empty;
        Detail.text = string.Empty;
        Effect.text = string.Empty;
        Price.text = string.Empty;
        BuyButton.gameObject.SetActive(false);
        CurrentShowCommodity = null;
    }
    public void ShowDetail(Commodity commodity)
    {

        image.gameObject.SetActive(true);
        try
        {
            // The sprite is looked up by commodity name under a fixed Resources folder, so the
            // asset file must be named after the commodity.
            image.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Commoditise/" + commodity.CommodityName);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
        CurrentShowCommodity = commodity;
        CommodityName.text = commodity.CommodityName;
        Detail.text = commodity.Detail;
        Effect.text = "效果：" + commodity.GetEffectStr();
        // This item shows no price, and its button leads to an exchange instead of a purchase.
        if (commodity.CommodityName == "爱尼玛电动车")
        {
            Price.text = string.Empty;
        }
        else
        {
            Price.text = "惊爆价：" + commodity.Price;
        }

        BuyButton.gameObject.SetActive(true);
        // Owned items get a disabled "owned" button, and its listeners are left unchanged.
        if (commodity.GetIsOwned)
        {
            BuyButton.interactable = false;
            BuyButton.GetComponentInChildren<UnityEngine.UI.Text>().text = "已拥有";
            // For one package target the keyboard gets an alternate name and detail, whether owned
            // or not.
            if (commodity.CommodityName == "桃花机械键盘" && GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
            {
                CommodityName.text = "快爆定制键盘";
                Detail.text = "快爆定制键盘，键盘寿命一百亿次按压起，品质保证，坚如磐石！可在好游快爆APP兑换实物哦~";
            }
        }
        else
        {
            BuyButton.interactable = true;
            if (commodity.CommodityName == "爱尼玛电动车")
            {
                // PlayerPrefs.GetInt returns 0 for a missing key, so the exchange stays open until
                // that key holds a non-zero value.
                if (PlayerPrefs.GetInt("已兑换物品") == 0)
                {
                    if (GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
                    {
                        BuyButton.GetComponentInChildren<Text>().text = "去兑换";
                        Price.text = "快爆内兑换";
                    }
                    else
                    {
                        BuyButton.GetComponentInChildren<UnityEngine.UI.Text>().text = "去兑换";
                    }
                    // Listeners are cleared before one is added, so repeated ShowDetail calls do
                    // not stack handlers on the button.
                    BuyButton.onClick.RemoveAllListeners();
                    BuyButton.onClick.AddListener(() => { GoExchange(); });
                }
                else
                {
                    BuyButton.GetComponentInChildren<UnityEngine.UI.Text>().text = "未开启";
                    BuyButton.interactable = false;
                }

            }
            else if (commodity.CommodityName == "轮滑鞋"
             )
            {
                // Creates the counter key at 0 if it is missing, so the progress text reads 0/3 on
                // first view.
                SetCommodyPlayerKey(commodity.CommodityName);
                BuyButton.GetComponentInChildren<UnityEngine.UI.Text>().text = "看广告";
                Price.text = PlayerPrefs.GetInt("看广告兑换" + commodity.CommodityName) + "/3次解锁";
                BuyButton.onClick.RemoveAllListeners();
                // The button only starts the ad video. GetCommodyByAds does the counting.
                BuyButton.onClick.AddListener(() => { GameManager.Instance.ShowGetGoodsVideo(); });
            }
            else if (commodity.CommodityName == "体重秤") 
            {
                SetCommodyPlayerKey(commodity.CommodityName);
                BuyButton.GetComponentInChildren<UnityEngine.UI.Text>().text = "看广告";
                Price.text = PlayerPrefs.GetInt("看广告兑换" + commodity.CommodityName) + "/3次解锁";
                BuyButton.onClick.RemoveAllListeners();
                BuyButton.onClick.AddListener(() => { GameManager.Instance.ShowGetGoodsVideo(); });
            }
            else if (commodity.CommodityName == "健身哑铃" || 
                     commodity.CommodityName == "多肉植物"     
                     )
            {
                // Same ad-unlock setup as the two items above, for two more names.
                SetCommodyPlayerKey(commodity.CommodityName);
                BuyButton.GetComponentInChildren<UnityEngine.UI.Text>().text = "看广告";
                Price.text = PlayerPrefs.GetInt("看广告兑换" + commodity.CommodityName) + "/3次解锁";
                BuyButton.onClick.RemoveAllListeners();
                BuyButton.onClick.AddListener(() => { GameManager.Instance.ShowGetGoodsVideo(); });
            }
            else if (commodity.CommodityName == "桃花机械键盘" && GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
            {
                CommodityName.text = "快爆定制键盘";
                Detail.text = "快爆定制键盘，键盘寿命一百亿次按压起，品质保证，坚如磐石！可在好游快爆APP兑换实物哦~";
                BuyButton.GetComponentInChildren<UnityEngine.UI.Text>().text = "购买";
                BuyButton.onClick.RemoveAllListeners();
                BuyButton.onClick.AddListener(() => { BuyCurrentCommodity(); });
            }
            else
            {
                // Default case: a normal purchase through BuyCurrentCommodity.
                BuyButton.GetComponentInChildren<UnityEngine.UI.Text>().text = "购买";
                BuyButton.onClick.RemoveAllListeners();
                BuyButton.onClick.AddListener(() => { BuyCurrentCommodity(); });
            }
        }

    }

    /// <summary>
    /// 设置看广告兑换商品的playerPrefs
    /// </summary>
    /// <param name="CommodyName"></param>
    void SetCommodyPlayerKey(string CommodyName)
    {
        if (!PlayerPrefs.HasKey("看广告兑换" + CommodyName))
        {
            PlayerPrefs.SetInt("看广告兑换" + CommodyName, 0);
        }
    }

    /// <summary>
    /// 看广告给商品进度+1
    /// </summary>
    public void GetCommodyByAds()
    {
        // Uses the commodity shown last. The counter is read, incremented and written back; for
        // example, 2 becomes 3, which sets the success flag and gives the item.
        SetCommodyPlayerKey(CurrentShowCommodity.CommodityName);
        int num = PlayerPrefs.GetInt("看广告兑换" + CurrentShowCommodity.CommodityName);
        num += 1;
        PlayerPrefs.SetInt("看广告兑换" + CurrentShowCommodity.CommodityName, num);
        // Only the exact value 3 unlocks, so increments past 3 grant nothing more.
        if (num == 3)
        {
            PlayerPrefs.SetInt("看广告兑换成功" + CurrentShowCommodity.CommodityName, 1);
            CurrentShowCommodity.GetThis();
            ShowDetail(CurrentShowCommodity);
        }
        // The refresh shows the new count, or the owned state once GetThis has run.
        ShowDetail(CurrentShowCommodity);
    }

    /// <summary>
    /// 不看广告获得当前商品
    /// </summary>
    public void GetCurrentCommodity()
    {
        // Grants the shown commodity without ads or price, then refreshes the panel.
        CurrentShowCommodity.GetThis();
        ShowDetail(CurrentShowCommodity);
    }
    public void GoExchange()
    {
        SoundManager.Instance.PlayGameClickSound();
       
        InteractiveManager.Instance.ShowExchangePanel();
    }

    public void BuyCurrentCommodity()
    {
        SoundManager.Instance.PlayGameClickSound();
        // The refresh switches the button to the owned state if BuyThis marked the item as owned.
        CurrentShowCommodity.BuyThis();
        ShowDetail(CurrentShowCommodity);
    }
}
