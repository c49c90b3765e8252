/*
 * A shop item with a category, price, description and effect string. BuyThis charges the player
 * through Player.TrySpendMoney and, only when that succeeds, marks the item owned and applies its
 * effect; GetThis does the same without charging. DoEffect and GetEffectStr both split Effect on
 * the full-width colon '：' and branch on the first part, so the two switches must list the same
 * effect names.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
[System.Serializable]
public class Commodity 
{
    public Catogery catogery;
    public string CommodityName;
    public int Price;
    public string Detail;
    public string Effect;
    bool IsOwned;

    /// <summary>
    /// Every new item starts unowned.
    /// </summary>
    public Commodity(Catogery catogery, string commodityName, int price ,string Detail ,string Effect)
    {
        this.catogery = catogery;
        CommodityName = commodityName;
        Price = price;
        this.Detail = Detail;
        this.Effect = Effect;
        IsOwned = false;
    }

    public bool GetIsOwned
    {
        get
        {
            return IsOwned;
        }
    }

    /// <summary>
    /// Buying an item that is already owned only logs an error. A failed payment leaves the item
    /// unowned with no effect. In the Pipi world each purchase triggers the shopping achievement.
    /// </summary>
    public void BuyThis()
    {
        if (IsOwned)
        {
            Debug.LogError("SomethingWrong");
        }
        else
        {
            if (Player.Instance.TrySpendMoney(Price))
            {
                IsOwned = true;
                DoEffect();
                if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
                {
                    AchivementSystem.Instance.MakeAchivement("购物狂");
                }
            }
            
        }
    }

    public void GetThis()
    {
        IsOwned = true;
        DoEffect();
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            AchivementSystem.Instance.MakeAchivement("购物狂");
        }
    }

    /// <summary>
    /// Applies the numeric part to the matching player or manager value. For Effect '魅力：5' the
    /// split gives ['魅力','5'] and GainCharm(5) runs. The '使用后魅力' case reads the third part, so its
    /// Effect must hold two colons. A missing part or a non-numeric value throws.
    /// </summary>
    void DoEffect()
    {
        string[] strs = Regex.Split(Effect, "：");
        switch (strs[0])
        {
            case "排位胜率":
                InteractiveManager.Instance.WinRateIncreaseAndNoDisplay(int.Parse(strs[1]));
                break;
            case "心情每天":
                Player.Instance.playerPropertise.HappinessGainEveryday += int.Parse(strs[1]);
                break;
            case "魅力":
                Player.Instance.playerPropertise.GainCharm(int.Parse(strs[1]));
                break;
            case "减少场景切换行动力消耗":
                PlaceManager.Instance.Set行动力减少系数(float.Parse(strs[1]));
                break;
            case "健康每天":
                Player.Instance.playerPropertise.HealthGainEveryday += int.Parse(strs[1]);
                break;
            case "找到好书概率":
                InteractiveManager.Instance.FindGoodBookRateIncrease(int.Parse(strs[1]));
                break;
            case "打工收益":
                Player.Instance.PartTimeJobEffecien += int.Parse(strs[1]);
                break;
            case "编程":
                Player.Instance.playerPropertise.GainCodeSkill(int.Parse(strs[1]));
                break;
            case "篮球胜率":
                InteractiveManager.Instance.胜率提高AndDontTalk(int.Parse(strs[1]));
                break;
            case "使用后魅力":
                InteractiveManager.Instance.BuyCosmetic(strs[2]);
                break;
            default:
                Debug.LogError("SomethingWrong");
                break;
        }
    }

    /// <summary>
    /// Builds the effect line shown to the player. For '减少场景切换行动力消耗：0.2' the factor is multiplied
    /// by 100, giving '切换场景行动力消耗-20%'. Unknown names log an error and return an empty string.
    /// </summary>
    public string GetEffectStr()
    {
        string[] strs = Regex.Split(Effect, "：");
        switch (strs[0])
        {
            case "排位胜率":
                return "排位胜率+" + strs[1] + "%";
            case "心情每天":
                return "心情每天+" + strs[1];
            case "魅力":
                return "魅力+" + strs[1];
            case "减少场景切换行动力消耗":
                return "切换场景行动力消耗-" + (float.Parse(strs[1]) * 100f).ToString() + "%";
            case "健康每天":
                return "健康每天+" + strs[1];
            case "找到好书概率":
                return "找到好书概率+" + strs[1] + "%";
            case "打工收益":
                return "打工收益+" + strs[1] + "%";
            case "编程":
                return "编程+" + strs[1];
            case "篮球胜率":
                return "篮球技巧提高";
            case "使用后魅力":
                return "使用后魅力+" + strs[1];
            default:
                Debug.LogError("SomethingWrong");
                return string.Empty;
        }
    }

}
