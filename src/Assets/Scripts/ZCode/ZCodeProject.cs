/*
 * Models a project the player develops and then publishes, tracking design and code points and,
 * after publishing, daily downloads and income. Design points grow by a type-specific step scaled
 * by the player's displayed imaginary stat, while code points grow by a share of the current
 * design points, so code work yields nothing until some design work is done. Publish only changes
 * the stat. Each GetOneDayData call turns the summed points into a download total, derives that
 * day's downloads and income with one random fluctuation and a character relationship bonus, and
 * advances dayAfterPublish by one. MaintainSuccess later scales both point totals, which raises
 * future daily downloads.
 */
using System;
using UnityEngine;

[Serializable]
public class ZCodeProject
{
    private const float BaseDownloadEfficiency = 1000f;

    /// <summary>
    /// Day 0 takes 15% of the computed download total, and each later day takes 2 points less,
    /// floored at 3% in GetOneDayData.
    /// </summary>
    private const float FirstDayDownloadRateOccupy = 0.15f;

    private const float DownloadRateDecrement = 0.02f;

    /// <summary>
    /// Design step before stat scaling: with displayed imaginary 0, each DesignPointIncrease adds
    /// 50.
    /// </summary>
    private const float BaseEfficiency = 50f;

    /// <summary>
    /// Fraction of the current design points that one code step adds, before stat scaling.
    /// </summary>
    private const float Decrement = 0.05f;

    private string projectName;

    /// <summary>
    /// Holds the enum's default value until Publish sets it.
    /// </summary>
    private ZCodeProjectStat stat;

    private ZCodeProjectType type;

    private float designPoint;

    private float codePoint;

    private int totalDownload;

    private int lastDayDownload;

    private int totalIncome;

    private int lastDayIncome;

    private int dayAfterPublish;

    public ZCodeProject(string projectName, ZCodeProjectType type)
    {
        this.projectName = projectName;
        this.type = type;
    }

    public string GetProjectName
    {
        get
        {
            return this.projectName;
        }
    }

    public ZCodeProjectStat GetZCodeProjectStat
    {
        get
        {
            return this.stat;
        }
    }

    public ZCodeProjectType GetZCodeProjectType
    {
        get
        {
            return this.type;
        }
    }

    public float GetDesignPoint
    {
        get
        {
            return this.designPoint;
        }
    }

    /// <summary>
    /// Example: a 插件 project with displayed imaginary 100 gives (1 + 0.5) * 50 = 75 per step; the
    /// int cast truncates toward zero, and any other type gives 0.
    /// </summary>
    public int GetDesignPointIncreaseEfficiency
    {
        get
        {
            switch (this.type)
            {
                case ZCodeProjectType.应用:
                    return (int)((1f + Player.Instance.playerPropertise.GetDisplayImaginary * 0.002f) * BaseEfficiency);
                case ZCodeProjectType.插件:
                    return (int)((1f + Player.Instance.playerPropertise.GetDisplayImaginary * 0.005f) * BaseEfficiency);
                case ZCodeProjectType.游戏:
                    return (int)((1f + Player.Instance.playerPropertise.GetDisplayImaginary * 0.0008f) * BaseEfficiency);
                case ZCodeProjectType.脚本:
                    return (int)((1f + Player.Instance.playerPropertise.GetDisplayImaginary * 0.01f) * BaseEfficiency);
                default:
                    return 0;
            }
        }
    }

    public void DesignPointIncrease()
    {
        // Adds a truncated int step, so fractional design points only come from MaintainSuccess.
        this.designPoint += this.GetDesignPointIncreaseEfficiency;
    }

    public float GetCodePoint
    {
        get
        {
            return this.codePoint;
        }
    }

    /// <summary>
    /// Proportional to designPoint, so it is 0 while designPoint is 0. Example: 应用 with wisdom 0,
    /// code skill 0 and designPoint 200 gives 200 * 0.05 = 10.
    /// </summary>
    public int GetCodePointIncreaseEfficiency
    {
        get
        {
            switch (this.type)
            {
                case ZCodeProjectType.应用:
                    return (int)((1f + Player.Instance.playerPropertise.GetDisplayWisdom * 0.002f) * this.designPoint * Decrement * (1f + Player.Instance.playerPropertise.GetDisplayCodeSkill / 1000f));
                case ZCodeProjectType.插件:
                    return (int)((1f + Player.Instance.playerPropertise.GetDisplayWisdom * 0.005f) * this.designPoint * Decrement * (1f + Player.Instance.playerPropertise.GetDisplayCodeSkill / 1000f));
                case ZCodeProjectType.游戏:
                    return (int)((1f + Player.Instance.playerPropertise.GetDisplayWisdom * 0.0008f) * this.designPoint * Decrement * (1f + Player.Instance.playerPropertise.GetDisplayCodeSkill / 1000f));
                case ZCodeProjectType.脚本:
                    return (int)((1f + Player.Instance.playerPropertise.GetDisplayWisdom * 0.01f) * this.designPoint * Decrement * (1f + Player.Instance.playerPropertise.GetDisplayCodeSkill / 1000f));
                default:
                    return 0;
            }
        }
    }

    public void CodePointIncrease()
    {
        this.codePoint += this.GetCodePointIncreaseEfficiency;
    }

    public void Publish()
    {
        // Download and income counters are left untouched here.
        this.stat = ZCodeProjectStat.Pulishment;
    }

    /// <summary>
    /// Expected download total from the summed points weighted by type; e.g. 200 design plus 100
    /// code for 游戏 gives 300 * 0.4 = 120.
    /// </summary>
    private int calculatedTotalDownload
    {
        get
        {
            switch (this.type)
            {
                case ZCodeProjectType.应用:
                    return (int)((this.designPoint + this.codePoint) * 0.25f);
                case ZCodeProjectType.插件:
                    return (int)((this.designPoint + this.codePoint) * 0.8f);
                case ZCodeProjectType.游戏:
                    return (int)((this.designPoint + this.codePoint) * 0.4f);
                case ZCodeProjectType.脚本:
                    return (int)((this.designPoint + this.codePoint) * 0.04f);
                default:
                    return 0;
            }
        }
    }

    public int GetCaculateTotalDownload
    {
        get
        {
            return this.calculatedTotalDownload;
        }
    }

    public int GetTotalDownload
    {
        get
        {
            return this.totalDownload;
        }
    }

    public int GetLastDayDownload
    {
        get
        {
            return this.lastDayDownload;
        }
    }

    public int GetTotalIncome
    {
        get
        {
            return this.totalIncome;
        }
    }

    public int GetLastDayIncome
    {
        get
        {
            return this.lastDayIncome;
        }
    }

    public int GetDayAfterPublish
    {
        get
        {
            return this.dayAfterPublish;
        }
    }

    public void GetOneDayData()
    {
        // Uses the count before this call's increment: day 0 gives 0.15, day 3 gives 0.09, and
        // from day 6 on the rate sits at the 0.03 floor.
        float downloadRate = FirstDayDownloadRateOccupy - DownloadRateDecrement * this.dayAfterPublish;
        if (downloadRate < 0.03f)
        {
            downloadRate = 0.03f;
        }
        this.dayAfterPublish++;
        this.lastDayDownload = (int)(downloadRate * this.calculatedTotalDownload);
        // One roll in [-0.3, 0.3] scales downloads and then income again. Example: total 120 at
        // rate 0.15 gives 18, and a roll of 0.2 adds 3 for 21.
        float fluctuation = UnityEngine.Random.Range(-0.3f, 0.3f);
        this.lastDayDownload += (int)(this.lastDayDownload * fluctuation);
        this.totalDownload += this.lastDayDownload;
        // Relationship is truncated to int; each point adds 10% to income.
        int relationship = (int)CharacterManager.Instance.GetCharacter("美女姐姐").relationshipAndFavorite.GetRelationship;
        // A type outside these four cases leaves lastDayIncome and totalIncome as they were.
        switch (this.type)
        {
            case ZCodeProjectType.应用:
                // Example: 21 downloads, roll 0.2 and relationship 5 give 21 * 0.08 * 1.2 * 1.5 ≈
                // 3.02, truncated to 3.
                this.lastDayIncome = (int)(this.lastDayDownload * 0.08f * (1f + fluctuation) * (1f + relationship / 10f));
                this.totalIncome += this.lastDayIncome;
                break;
            case ZCodeProjectType.插件:
                this.lastDayIncome = (int)(this.lastDayDownload * 0.08f * (1f + fluctuation) * (1f + relationship / 10f));
                this.totalIncome += this.lastDayIncome;
                break;
            case ZCodeProjectType.游戏:
                this.lastDayIncome = (int)(this.lastDayDownload * 0.15f * (1f + fluctuation) * (1f + relationship / 10f));
                this.totalIncome += this.lastDayIncome;
                break;
            case ZCodeProjectType.脚本:
                this.lastDayIncome = (int)(this.lastDayDownload * 0.05f * (1f + fluctuation) * (1f + relationship / 10f));
                this.totalIncome += this.lastDayIncome;
                break;
        }
    }

    public void MaintainSuccess()
    {
        // A 10% rise in both totals raises calculatedTotalDownload for later days; e.g.
        // designPoint 200 becomes 220.
        this.designPoint += this.designPoint * 0.1f;
        this.codePoint += this.codePoint * 0.1f;
    }
}
