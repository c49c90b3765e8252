/*
 * Holds a character's stats as private floats with getters and paired mutators. The plain Gain
 * form only changes the value, while the AndTalk form and most Recover and Lose methods also push
 * a message through MessageManager. Hunger, strength, happiness and health are kept within 0 to
 * 100 by their recover and lose methods; the other stats are unbounded. Happiness drives both
 * HappinessStat, refreshed by ChangeHappiness, and the coefficient that scales the GetDisplay
 * values. PropertiseChangeWithDay applies the per-day gains, and the constructor partly derives
 * them from the character level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Mood bands assigned by ChangeHappiness, from highest happiness to lowest. The first member is
/// also the value before any change.
/// </summary>
public enum HappinessStat
{
    开心,
    不开心,
    难过,
    很悲伤,
    自暴自弃
}

/// <summary>
/// Serializable pairing of a SkillType value with a list of weighted 角色属性名 dependencies.
/// </summary>
[System.Serializable]
public class Skill
{
    public SkillType SkillName;
    public float SkillValue;

    public List<DependentPropertise> DependentPropertiseList = new List<DependentPropertise>();
}

[System.Serializable]
public class DependentPropertise
{
    public 角色属性名 PropertiseName;
    public float propertiseWeight;
}

[System.Serializable]
public class PlayerPropertise
{
    #region 角色属性

    //饱食度
    private float hunger;

    public float GetHunger => hunger;

    //精力
    private float strength;

    public float GetStrength => strength;

    //心情
    private float happiness;
    public float GetHappiness => happiness;
    public float HappinessGainEveryday;

    //健康
    private float Health;
    public float GetHealth => Health;
    public float HealthGainEveryday;

    //智力
    private float wisdom;
    public float GetWisdom => wisdom;

    /// <summary>
    /// Scaled by GetAttenuationCoefficient, so low happiness lowers the shown value but not the
    /// stored one. For example, wisdom 80 at happiness 40 displays 48.
    /// </summary>
    public float GetDisplayWisdom => wisdom * GetAttenuationCoefficient();

    /// <summary>
    /// 智力增加，不显示信息
    /// </summary>
    public void GainWisdom(float Value)
    {
        wisdom += Value;
        // Every call, including the daily one from PropertiseChangeWithDay, also calls
        // MakeAchivement("天才").
        AchivementSystem.Instance.MakeAchivement("天才");
    }

    public void GainWisdomAndTalk(float Value)
    {
        wisdom += Value;
        MessageManager.Instance.PushMessageInStack("智商+" + Value.ToString());
        AchivementSystem.Instance.MakeAchivement("天才");
    }

    public float WisdomGainEveryday;

    /// <summary>
    /// Raises the per-day gain that PropertiseChangeWithDay applies, not the stat itself. The other
    /// EverydayIncreas methods do the same for their own stats.
    /// </summary>
    public void WisdomGainEverydayIncreasAndTalk(int value)
    {
        WisdomGainEveryday += value;
        MessageManager.Instance.PushMessageInStack("智力每天+" + value);
    }

    //魅力
    private float charm;
    public float GetCharm => charm;

    public float GetDisplayCharm => charm * GetAttenuationCoefficient();

    /// <summary>
    /// 增加魅力不显示
    /// </summary>
    public void GainCharm(float Value)
    {
        charm += Value;
    }

    /// <summary>
    /// 增加魅力并显示结果
    /// </summary>
    public void GainCharmAndTalk(float Value)
    {
        charm += Value;
        MessageManager.Instance.PushMessageInStack("魅力+" + Value.ToString());
    }

    public float CharmGainEveryday;

    public void CharmGainEverydayIncreasAndTalk(int value)
    {
        CharmGainEveryday += value;
        MessageManager.Instance.PushMessageInStack("魅力每天+" + value);
    }

    //幸运
    private float lucky;
    public float GetLucky => lucky;

    /// <summary>
    /// 直接改变幸运,不显示
    /// </summary>
    public void GainLucky(float Value)
    {
        lucky += Value;
    }

    /// <summary>
    /// 改变幸运,并显示改变
    /// </summary>

    public void GainLuckyAndTalk(float Value)
    {
        lucky += Value;
        MessageManager.Instance.PushMessageInStack("幸运+" + Value.ToString());
    }

    //意志力
    private float willPower;
    public float GetWillPower => willPower;

    /// <summary>
    /// 直接改变意志力
    /// </summary>
    public void GainWillPower(float Value)
    {
        willPower += Value;
    }

    /// <summary>
    /// 改变意志力，并显示改变
    /// </summary>
    public void GainWillPowerAndTalk(float Value)
    {
        willPower += Value;
        MessageManager.Instance.PushMessageInStack("意志力+" + Value.ToString());
    }

    //体质
    private float constitution;
    public float GetConstitution => constitution;

    /// <summary>
    /// 直接改变体质
    /// </summary>
    public void GainConstitution(float Value)
    {
        constitution += Value;
    }

    /// <summary>
    /// 增加与显示结果
    /// </summary>
    public void GainConstitutionAndTalk(float Value)
    {
        constitution += Value;
        MessageManager.Instance.PushMessageInStack("体质+" + Value.ToString());
    }


    //创造力
    private float creativeAbility;
    public float GetCreativeAbility => creativeAbility;

    /// <summary>
    /// 直接增加创造力
    /// </summary>
    public void GainCreativeAbility(float Value)
    {
        creativeAbility += Value;
    }

    /// <summary>
    /// 增加创造力，并显示结果
    /// </summary>
    public void GainCreativeAndTalk(float Value)
    {
        creativeAbility += Value;
        MessageManager.Instance.PushMessageInStack("创造力+" + Value.ToString());
    }


    //家庭背景
    private float familyBackGroud;
    public float GetFamilyBackGroud => familyBackGroud;

    /// <summary>
    /// 增加但是不显示
    /// </summary>
    public void GainFamilyBackGroud(float Value)
    {
        familyBackGroud += Value;
    }

    /// <summary>
    /// 增加且显示结果
    /// </summary>
    public void GainFamilyBackAndTalk(float Value)
    {
        familyBackGroud += Value;
        MessageManager.Instance.PushMessageInStack("家庭背景+" + Value.ToString());
    }


    //情商
    private float EQ;

    public float GetEQ
    {
        get => EQ;
    }

    /// <summary>
    /// 直接增加情商
    /// </summary>
    public void GainEQ(float Value)
    {
        EQ += Value;
    }

    /// <summary>
    /// 增加情商并显示结果
    /// </summary>
    public void GainEQAndTalk(float Value)
    {
        EQ += Value;
        MessageManager.Instance.PushMessageInStack("情商+" + Value.ToString());
    }
    
    //记忆力
    private float Menmery;

    public float GetMenmery
    {
        get => Menmery;
    }
    
    public float GetDisplayMenmery=>Menmery*GetAttenuationCoefficient();

    /// <summary>
    /// 直接增加记忆力
    /// </summary>
    public void GainMenmery(float Value)
    {
        Menmery += Value;
    }

    /// <summary>
    /// 增加记忆力并且显示结果
    /// </summary>
    public void GainMenmeryAndTalk(float Value)
    {
        Menmery += Value;
        MessageManager.Instance.PushMessageInStack("记忆力+" + Value.ToString());
    }

    public float MemeryGainEveryday;

    public void MemeryGainEverydayIncreasAndTalk(int value)
    {
        MemeryGainEveryday += value;
        MessageManager.Instance.PushMessageInStack("记忆力每天+" + value);
    }
    
    //想象力
    private float Imaginary;

    public float GetImaginary
    {
        get=>Imaginary;
    }
    public float GetDisplayImaginary=>Imaginary*GetAttenuationCoefficient();

    /// <summary>
    /// 直接增加想象力
    /// </summary>
    public void GainImaginary(float Value)
    {
        Imaginary+=Value;
    }

    /// <summary>
    /// 增加想象力并且显示结果
    /// </summary>
    public void GainImaginaryAndTalk(float Value)
    {
        Imaginary += Value;
        MessageManager.Instance.PushMessageInStack("想象力+" + Value.ToString());
    }

    public float ImaginaryGanEveryday;
    public void ImaginaryGainEverydayIncreaseAndTalk(int value)
    {
        ImaginaryGanEveryday += value;
        
        MessageManager.Instance.PushMessageInStack("想象力每天+" + value);
    }
    
    
    //编程技能
    private float CodeSkill;

    public float GetCodeSkill
    {
        get=>CodeSkill;
    }
    public float GetDisplayCodeSkill=>CodeSkill*GetAttenuationCoefficient();

    /// <summary>
    /// 直接增加编程技能
    /// </summary>
    public void GainCodeSkill(float Value)
    {
        CodeSkill+=Value;
    }

    /// <summary>
    /// 增加编程技能并且显示结果
    /// </summary>
    public void GainCodeSkillAndTalk(float Value)
    {
        CodeSkill += Value;
        MessageManager.Instance.PushMessageInStack("编程+" + Value.ToString());
        // Only this AndTalk form calls MakeAchivement; GainCodeSkill, which the daily update uses,
        // does not.
        AchivementSystem.Instance.MakeAchivement("程序大佬");
    }

    public float CodeSkillGanEveryday;
    public void CodeSkillGainEverydayIncreaseAndTalk(int value)
    {
        CodeSkillGanEveryday += value;
        
        MessageManager.Instance.PushMessageInStack("编程每天+" + value);
    }
    

    //玩家当前心情
    private HappinessStat happinessStat;
    public HappinessStat GetHappinessStat => happinessStat;
    #endregion

    /// <summary>
    /// Base stats are fixed. Only the wisdom, memory and imaginary daily gains depend on
    /// characterLevel, as (level - 1) * 5, so level 1 gives 0 per day and level 3 gives 10.
    /// CodeSkillGanEveryday stays at its default of 0, and happinessStat stays 开心.
    /// </summary>
    public PlayerPropertise(int characterLevel)
    {
        hunger = 100;
        strength = 100;
        happiness = 100;
        Health = 100;
        wisdom = 50;
        charm = 0;
        lucky = 100;
        willPower = 100;
        constitution = 100;
        creativeAbility = 100;
        familyBackGroud = 100;
        Menmery = 50;
        Imaginary = 50;
        EQ = 100;
        CodeSkill = 0;

        HappinessGainEveryday = 0;
        HealthGainEveryday = 0;
        WisdomGainEveryday = ((characterLevel - 1) * 5);
        MemeryGainEveryday = ((characterLevel - 1) * 5);
        CharmGainEveryday = 0;
        ImaginaryGanEveryday = ((characterLevel - 1) * 5);
    }

    public void PropertiseChangeWithDay()
    {
        // Happiness and health gains are capped at 100 through their recover methods, and neither
        // posts a message. The remaining gains add without bounds.
        HappinessRecoverAndDontTalk(HappinessGainEveryday);
        HealthRecoverAndNoTalk(HealthGainEveryday);
        GainWisdom(WisdomGainEveryday);
        GainMenmery(MemeryGainEveryday);
        GainCharm(CharmGainEveryday);
        GainImaginary(ImaginaryGanEveryday);
        GainCodeSkill(CodeSkillGanEveryday);
    }
    
    #region 随时间改变属性的函数

    /// <summary>
    /// 饱食度随时间变化
    /// </summary>
    /// <param name="HowManyTime">经过多少时间</param>
    /// <param name="LossingRate">单位时间流失的饱食度</param>
    public void HungerLoseWithTime(int HowManyTime, float LossingRate)
    {
        // Subtracts only while hunger is non-negative. Any overshoot below 0 is taken as half
        // penalties to health and happiness, each floored at 0, and then hunger is reset to 0. For
        // example, hunger 10 at rate 2 over 10 units reaches -10, so health and happiness each
        // drop by 5.
        if (hunger >= 0)
        {
            hunger -= LossingRate * HowManyTime;
        }

        if (hunger < 0)
        {
            Health = Math.Max(Health + hunger / 2, 0);
            happiness = Math.Max(happiness + hunger / 2, 0);
            hunger = 0;
            ChangeHappiness();
        }
    }

    /// <summary>
    /// 精力随时间变化
    /// </summary>
    /// <param name="HowManyTime">经过多少时间</param>
    /// <param name="LossingRate">单位时间流失的精力</param>
    public void StrengthLoseWithTime(int HowManyTime, float LossingRate)
    {
        // Same scheme as HungerLoseWithTime, applied to strength.
        if (strength >= 0)
        {
            strength -= LossingRate * HowManyTime;
        }

        if (strength < 0)
        {
            Health = Math.Max(Health + strength / 2, 0);
            happiness = Math.Max(happiness + strength / 2, 0);
            strength = 0;
            ChangeHappiness();
        }
    }

    public void HappinessLoseWithTime(int HowManyTime, float LossingRate)
    {
        // Unlike hunger and strength, running out of happiness costs nothing else. It is clamped
        // at 0, and the mood band is refreshed in every case.
        if (happiness >= 0)
        {
            happiness -= LossingRate * HowManyTime;
        }

        if (happiness < 0)
        {
            happiness = 0;
        }

        ChangeHappiness();
    }
    
    #endregion

    #region 恢复属性但是不显示的函数

    /// <summary>
    /// 恢复饱食度并显示结果
    /// </summary>
    /// <param name="hunger">数值</param>
    public void HungerRecover(float hunger)
    {
        this.hunger += hunger;
        if (this.hunger > 100)
        {
            this.hunger = 100;
        }

        // Reports the requested amount, not what remained after the cap at 100. Like
        // HealthRecover, this leaves happinessStat untouched.
        MessageManager.Instance.PushMessageInStack("饥饿 +" + hunger.ToString());
    }

    /// <summary>
    /// 恢复精力并显示结果
    /// </summary>
    /// <param name="strength">数值</param>
    public void StrengthRecoverAndTalks(float strength)
    {
        this.strength += strength;
        if (this.strength > 100)
        {
            this.strength = 100;
        }

        MessageManager.Instance.PushMessageInStack("精力 +" + strength.ToString());
    }

    /// <summary>
    /// 恢复心情并显示结果
    /// </summary>
    public void HappinessRecover(float value)
    {
        happiness += value;
        if (happiness > 100)
        {
            happiness = 100;
        }

        ChangeHappiness();
        MessageManager.Instance.PushMessageInStack("心情 +" + value.ToString());
    }

    /// <summary>
    /// 恢复健康度并显示结果
    /// </summary>
    public void HealthRecover(float value)
    {
        Health += value;
        if (Health > 100)
        {
            Health = 100;
        }

        MessageManager.Instance.PushMessageInStack("健康 +" + value.ToString());
    }

    /// <summary>
    /// Silent counterpart of HealthRecover, used by PropertiseChangeWithDay.
    /// </summary>
    public void HealthRecoverAndNoTalk(float value)
    {
        Health += value;
        if (Health > 100)
        {
            Health = 100;
        }
    }

    /// <summary>
    /// 降低健康度并显示结果
    /// </summary>
    public void HealthLose(float value)
    {
        Health -= value;
        if (Health < 0)
        {
            Health = 0;
        }

        MessageManager.Instance.PushMessageInStack("健康 -" + value.ToString());
    }

    public void HealthLoseAndNoDisplay(float value)
    {
        Health -= value;
        if (Health < 0)
        {
            Health = 0;
        }
    }

    /// <summary>
    /// 恢复心情并显示结果（上下波动30%，随机结果）
    /// </summary>
    public void HappinessRecoverInRadom(float value)
    {
        // Adds value plus a uniform offset within ±30% of value, so value 10 adds between 7 and
        // 13. The message shows the sum truncated toward zero, so 12.6 appears as 12, whatever the
        // cap removed.
        float fluctuation = 0.3f * value;
        float rand = UnityEngine.Random.Range(-fluctuation, fluctuation);
        happiness += value + rand;
        if (happiness > 100)
        {
            happiness = 100;
        }

        ChangeHappiness();
        MessageManager.Instance.PushMessageInStack("心情 +" + ((int) (value + rand)).ToString());
    }

    /// <summary>
    /// 降低心情并显示结果
    /// </summary>
    public void HappinessLoseInfix(float value)
    {
        happiness -= value;
        if (happiness < 0)
        {
            happiness = 0;
        }

        ChangeHappiness();
        MessageManager.Instance.PushMessageInStack("心情 -" + value.ToString());
    }

    /// <summary>
    /// 降低心情不显示结果
    /// </summary>
    public void HappinessLoseInfixAndNoDisplay(float value)
    {
        happiness -= value;
        if (happiness < 0)
        {
            happiness = 0;
        }

        ChangeHappiness();
    }

    /// <summary>
    /// 降低心情并显示结果（上下波动30%，随机结果）
    /// </summary>
    public void HappinessLoseInRandom(float value)
    {
        // Mirrors HappinessRecoverInRadom for a loss, flooring happiness at 0 instead of capping
        // it.
        float fluctuation = 0.3f * value;
        float rand = UnityEngine.Random.Range(-fluctuation, fluctuation);
        happiness -= value + rand;
        if (happiness < 0)
        {
            happiness = 0;
        }

        ChangeHappiness();
        MessageManager.Instance.PushMessageInStack("心情 -" + ((int) (value + rand)).ToString());
    }

    void ChangeHappiness()
    {
        // Later checks overwrite earlier ones, so the lowest threshold passed wins. Happiness 45
        // is below both 70 and 50, giving 难过, while exactly 70 stays 开心.
        happinessStat = HappinessStat.开心;
        if (happiness < 70)
        {
            happinessStat = HappinessStat.不开心;
        }

        if (happiness < 50)
        {
            happinessStat = HappinessStat.难过;
        }

        if (happiness < 30)
        {
            happinessStat = HappinessStat.很悲伤;
        }

        if (happiness < 10)
        {
            happinessStat = HappinessStat.自暴自弃;
        }
    }

    /// <summary>
    /// 增加心情值不反馈数值
    /// </summary>
    public void HappinessRecoverAndDontTalk(float value)
    {
        // The daily update uses this silent form; it still refreshes the mood band after capping
        // at 100.
        happiness += value;
        if (happiness > 100)
        {
            happiness = 100;
        }

        ChangeHappiness();
    }

    #endregion

    public float GetAttenuationCoefficient()
    {
        // Bands of 25: below 25 gives 0.4, below 50 gives 0.6, below 75 gives 0.8, and 75 or more
        // gives 1. So happiness 50 maps to 0.8.
        if (happiness < 25)
        {
            return 0.4f;
        }
        else if(happiness < 50)
        {
            return 0.6f;
        }
        else if (happiness < 75)
        {
            return 0.8f;
        }
        else
        {
            return 1;
        }
    }
}
