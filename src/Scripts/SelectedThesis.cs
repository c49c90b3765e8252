/*
 * Scores a thesis being written in three stages: each collect, analysis and induction call adds
 * points to its stage. The analysis base is 7% of the collected points and the induction base is
 * 7% of the analysis points, so stages only score when run in that order. Each stage is raised by
 * one of the player's displayed properties at 0.1% per point, and the thesis score is the plain
 * sum of the three totals.
 */
using UnityEngine;

/// <summary>
/// 记录了实际操作的论文
/// 依次进行收集资料、分析、整理，每一步的点数累加成论文评分
/// </summary>
[System.Serializable]
public class SelectedThesis
{
    Thesis thesis;

    /// <summary>
    /// 论文的标题摘要关键词
    /// </summary>
    public Thesis GetThesis
    {
        get
        {
            return thesis;
        }
    }
    /// <summary>
    /// 收集资料确定
    /// </summary>
    int collectInfo;
    const int BaseCollectInfoEfficiency =150;

    /// <summary>
    /// 每点存储类属性给 收集资料基本分+0.1%*9999(9999点存储类属性)=1000%
    /// </summary>
    const float UnitOfImprovment = 0.001f;

    public int GetCollectInfo
    {
        get
        {
            return collectInfo;
        }
    }

    /// <summary>
    /// 收集资料初始为150
    /// </summary>
    public int GetBaseCollectInfoEfficiency
    {
        get
        {
            return BaseCollectInfoEfficiency;
        }
    }
    /// <summary>
    /// 收集资料，根据存储类属性的点数提升
    /// </summary>
    public float GetCollectInfoAddition
    {
        get
        {
            // Read live on every call, so a step uses the player's property at the time of that
            // step.
            return Player.Instance.playerPropertise.GetDisplayMenmery * UnitOfImprovment;
        }
    }
    /// <summary>
    /// 分析，根据分析类属性进行提升
    /// </summary>
    int analysis;

    public int GetAnalysis
    {
        get
        {
            return analysis;
        }
    }

    /// <summary>
    /// 降低比例
    /// </summary>
    const float Decrement = 0.07f;

    /// <summary>
    /// 基础分析效率=收集资料点数*0.07
    /// </summary>
    public int GetBaseAnalysisEfficiency
    {
        get
        {
            // Truncated to an integer: 1000 collected points give a base of 70, and fewer than 15
            // give 0.
            return (int)(collectInfo * Decrement);
        }
    }

    /// <summary>
    /// 分析基础效率加成，1点想象类属性提升0.1%
    /// </summary>
    public float GetAnalysisAddition
    {
        get
        {
            return Player.Instance.playerPropertise.GetDisplayImaginary * UnitOfImprovment;
        }
    }

    int induction;
    public int GetInduction
    {
        get
        {
            return induction;
        }
    }

    public int GetBaseInductionEfficiency
    {
        get
        {
            return (int)(analysis * Decrement);
        }
    }

    /// <summary>
    /// 整理基础效率加成，1点智慧类属性提升0.1%
    /// </summary>
    public float GetInductionAddition
    {
        get
        {
           return Player.Instance.playerPropertise.GetDisplayWisdom * UnitOfImprovment;
           
        }
    }



    public SelectedThesis(Thesis thesis)
    {
        this.thesis = thesis;
    }
    /// <summary>
    /// 收集资料=基础150*（1+资料加成）
    /// </summary>
    public void CollectInfoArrangment()
    {
        // Example: memory 500 gives a bonus of 0.5, so one step adds (int)(150*1.5) = 225 points.
        collectInfo += (int)(GetBaseCollectInfoEfficiency * (GetCollectInfoAddition + 1));
    }
    /// <summary>
    /// 分析=预调研分*（1+分析加成）
    /// </summary>
    public void AnalysisArrangment()
    {
        analysis += (int)(GetBaseAnalysisEfficiency*(1+GetAnalysisAddition));
    }
    /// <summary>
    /// 整理=上一步分析分*（1+整理加成）
    /// </summary>
    public void InductionArrangment()
    {
        // The induction base comes from the analysis total, so running this before any analysis
        // adds nothing.
        induction += (int)(GetBaseInductionEfficiency * (1 + GetInductionAddition));
    }

    const float CollectInfoTotalPointDecrement = 1f;
    const float AnalysisTotalPointDecrement = 1f;
    const float InductionTotalPointDecrement = 1f;
    public int GetThesisPoint
    {
        get
        {
            // All three weights are 1, so the score is the plain sum. For example, 225 collected,
            // then (int)(225*0.07) = 15 analysis, then (int)(15*0.07) = 1 induction, gives 241
            // with no bonuses.
            return (int)(collectInfo * CollectInfoTotalPointDecrement + analysis * AnalysisTotalPointDecrement + induction * InductionTotalPointDecrement);
        }
    }
}
