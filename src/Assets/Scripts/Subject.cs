/*
 * Models one course that the player studies and is then examined in. Each Study call adds the
 * current study efficiency to MasteryLevel; that efficiency is a weighted blend of the player
 * attributes listed in DenpentPropertiseList. GetEachStudyPropertise hands out a share of
 * TotalStudyPropertiseReward for each session. Exam turns mastery into Score, sets pass or fail at
 * 60 and records the subject in SubjectManager's lists; GetSubjectRate and TotalExpect then read
 * that Score. GetSubjectReward adds FinishPropertiseReward to the player's daily gains.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Subject
{
    public Subject(string SubjectName ,SubjectType subjectType,int credit, int Semester, int difficulty, List<PropertiseAndValue> DenpentPropertiseList, List<PropertiseAndValue> FinishPropertiseReward, string finishWord, List<PropertiseAndValue> TotalStudyPropertiseReward)
    {

        this.Semester = Semester;
        this.SubjectName = SubjectName;
        this.Credit = credit;
        this.Difficulty = difficulty;
        this.DenpentPropertiseList = DenpentPropertiseList;
        this.FinishPropertiseReward = FinishPropertiseReward;
        this.TotalStudyPropertiseReward = TotalStudyPropertiseReward;
        this.subjectType = subjectType;
        this.FinishWord = finishWord;
        this.IsPass = false;
    }

    /// <summary>
    /// Bounds for the per-attribute efficiency from CaculateLinearInterpolation, so a study session
    /// adds between 7 and 25 mastery when every listed attribute has a case.
    /// </summary>
    public const int BasicStudyEfficiency = 7;
    public const int MaxStudyEfficiency = 25;

    protected string SubjectName;
    protected SubjectType subjectType;
    protected int Semester;
    protected int Credit;


    protected int Score;
    /// <summary>
    /// Raw mastery summed by Study. It is not capped there and can pass 100, so GetMasteryLevel
    /// clamps it to 0–100 when read.
    /// </summary>
    protected float MasteryLevel;
    protected int Difficulty;
    protected string FinishWord;
    protected bool HadStudy;
    protected bool IsPass;
    protected int SignInTimes;
    public List<PropertiseAndValue> DenpentPropertiseList;
    public List<PropertiseAndValue> FinishPropertiseReward;
    public List<PropertiseAndValue> TotalStudyPropertiseReward;

    #region Get
    public string GetSubjectName
    {
        get { return SubjectName; }
    }
    public SubjectType GetSubjectType
    {
        get { return subjectType; }
    }
    public int GetSemester
    {
        get { return Semester; }
    }
    public int GetCredit
    {
        get { return Credit; }
    }
    public int GetScore
    {
        get
        {

            return Score;


        }
    }
    public float GetMasteryLevel
    {
        get
        {
            return Mathf.Clamp(MasteryLevel, 0, 100);
        }
    }
    public int GetDifficulty
    {
        get { return Difficulty; }
    }
    public string GetFnishWord
    {
        get { return FinishWord; }
    }
    public bool GetHadStudy
    {
        get { return HadStudy; }
    }
    public bool GetIsPass
    {
        get { return IsPass; }
    }
    public int GetSignInTimes
    {
        get { return SignInTimes; }
    }
    #endregion
    #region Study
    /// <summary>
    /// Weighted average of per-attribute efficiencies, each weighted by its required value over the
    /// sum of all required values. Example: entries of 20 and 10 (sum 30) that score 25 and 7 give
    /// 25*20/30 + 7*10/30 = 19.0. An entry whose property name has no case adds nothing but still
    /// counts in the sum, which lowers the result.
    /// </summary>
    public float GetStudyEfficiency()
    {
        int sum = 0;
        foreach (PropertiseAndValue p in DenpentPropertiseList)
        {
            sum += p.value;
        }

        float calculateValue = 0;
        foreach (PropertiseAndValue p in DenpentPropertiseList)
        {
            switch (p.propertyName)
            {
                case 角色属性名.体质:
                    calculateValue += CaculateLinearInterpolation(Player.Instance.playerPropertise.GetConstitution, p.value) * p.value / sum;
                    break;
                case 角色属性名.创造力:
                    calculateValue += CaculateLinearInterpolation(Player.Instance.playerPropertise.GetCreativeAbility, p.value) * p.value / sum;
                    break;
                case 角色属性名.情商:
                    calculateValue += CaculateLinearInterpolation(Player.Instance.playerPropertise.GetEQ, p.value) * p.value / sum;
                    break;
                case 角色属性名.意志力:
                    calculateValue += CaculateLinearInterpolation(Player.Instance.playerPropertise.GetWillPower, p.value) * p.value / sum;
                    break;
                case 角色属性名.智商:
                    calculateValue += CaculateLinearInterpolation(Player.Instance.playerPropertise.GetDisplayWisdom, p.value) * p.value / sum;
                    break;
                case 角色属性名.记忆力:
                    calculateValue += CaculateLinearInterpolation(Player.Instance.playerPropertise.GetDisplayMenmery, p.value) * p.value / sum;
                    break;
                case 角色属性名.魅力:
                    calculateValue += CaculateLinearInterpolation(Player.Instance.playerPropertise.GetDisplayCharm, p.value) * p.value / sum;
                    break;
                case 角色属性名.想象力:
                    calculateValue += CaculateLinearInterpolation(Player.Instance.playerPropertise.GetDisplayImaginary, p.value) * p.value / sum;
                    break;
                case 角色属性名.编程:
                    calculateValue += CaculateLinearInterpolation(Player.Instance.playerPropertise.GetDisplayCodeSkill, p.value) * p.value / sum;
                    break;
            }
        }
        // Rounded to one decimal, so the string from GetStudyEfficiencyStr equals what Study adds.
        return (float)System.Math.Round(calculateValue, 1);
    }
    public string GetStudyEfficiencyStr()
    {
        return GetStudyEfficiency().ToString();
    }
    /// <summary>
    /// Maps an attribute onto 7–25 along a line that gives 7 at one third of BasicValue and 25 at
    /// BasicValue, with slope k = 18 / (2*BasicValue/3) = 27/BasicValue. With BasicValue 30:
    /// attribute 10 gives 7, 20 gives 16, 30 or more gives 25, and below 10 stays at 7.
    /// </summary>
    private float CaculateLinearInterpolation(float caculateValue, float BasicValue)
    {
        float k = (MaxStudyEfficiency - BasicStudyEfficiency)/(2 * BasicValue / 3);
        float FinalValue = k * (caculateValue - BasicValue / 3);

        return Mathf.Clamp(FinalValue + BasicStudyEfficiency, BasicStudyEfficiency, MaxStudyEfficiency);
    }
    /// <summary>
    /// Only ever sets IsfinishStudy to true, so the caller must pass it in as false.
    /// </summary>
    public void Study(ref bool IsfinishStudy)
    {
        float studyEfficiency = GetStudyEfficiency();
        MasteryLevel += studyEfficiency;
        if (MasteryLevel >= 100)
        {
            IsfinishStudy = true;
        }
    }
    /// <summary>
    /// Each entry's share is the total reward scaled by efficiency as a percentage and truncated:
    /// value 50 at efficiency 19 gives (int)9.5 = 9.
    /// </summary>
    public List<PropertiseAndValue> GetEachStudyPropertise()
    {
        List<PropertiseAndValue> thislist = new List<PropertiseAndValue>();
        float thisStudyEfficiency = GetStudyEfficiency();
        // If this session would bring mastery to 100 or more, the list comes back empty. Example:
        // mastery 85 with efficiency 19 leaves 15, which is not greater than 19, so no per-session
        // reward is given.
        if (100 - MasteryLevel > thisStudyEfficiency)
        {
            foreach (PropertiseAndValue p in TotalStudyPropertiseReward)
            {
                var reward = new PropertiseAndValue();
                reward.propertyName = p.propertyName;
                reward.value = (int)(p.value * thisStudyEfficiency / 100);


                thislist.Add(reward);
            }
        }


        return thislist;
    }
    /// <summary>
    /// Adds each finish reward to the player's matching daily gain, or through GainCodeSkill for
    /// 编程. Names without a case, such as 体质 or 情商, only log an error.
    /// </summary>
    public void GetSubjectReward()
    {
        foreach (PropertiseAndValue p in FinishPropertiseReward)
        {
            switch (p.propertyName)
            {
                case 角色属性名.智商:
                    Player.Instance.playerPropertise.WisdomGainEveryday += p.value;

                    break;
                case 角色属性名.记忆力:
                    Player.Instance.playerPropertise.MemeryGainEveryday += p.value;

                    break;
                case 角色属性名.魅力:
                    Player.Instance.playerPropertise.CharmGainEveryday += p.value;

                    break;
                case 角色属性名.想象力:
                    Player.Instance.playerPropertise.ImaginaryGanEveryday += p.value;

                    break;
                case 角色属性名.编程:
                    Player.Instance.playerPropertise.GainCodeSkill(p.value);

                    break;
                default:
                    Debug.LogError("SomethingWrong");
                    break;
            }
        }
    }
    #endregion

    #region Exam
    /// <summary>
    /// Score is mastery clamped to 0–100 and rounded. Each call appends this subject to
    /// FinishSubjectList, and also to SubjectThatNoPass when the score is below 60.
    /// </summary>
    public void Exam()
    {
        Score = Mathf.RoundToInt(ValueBetween(0, 100, MasteryLevel));
        HadStudy = true;
        SubjectManager.Instance.FinishSubjectList.Add(this);
        if (Score >= 60)
        {
            IsPass = true;
        }
        else
        {
            IsPass = false;
            SubjectManager.Instance.SubjectThatNoPass.Add(this);
        }
    }
    public string ExamExpect()
    {

        // The range is (mastery ± 5) * 0.9, clamped to 0–90 and rounded to one decimal: mastery 80
        // gives "67.5~76.5".
        float lowest = (float)System.Math.Round(ValueBetween(0, 90, (MasteryLevel - 5) * 0.9f), 1);
        float highest = (float)System.Math.Round(ValueBetween(0, 90, (MasteryLevel + 5) * 0.9f), 1);

        return lowest.ToString() + "~" + highest.ToString();


    }
    private int IntValueBetween(int Min, int Max, int Value)
    {
        if (Value <= Min)
        {
            return Min;
        }
        if (Value >= Max)
        {
            return Max;
        }
        return Value;
    }
    /// <summary>
    /// Inclusive clamp: a value at or beyond a bound returns that bound.
    /// </summary>
    private float ValueBetween(float Min, float Max, float Value)
    {
        if (Value <= Min)
        {
            return Min;
        }
        if (Value >= Max)
        {
            return Max;
        }
        return Value;
    }
    /// <summary>
    /// level comes from Score, which is only set by Exam in this class, so before the exam it is
    /// 不及格 (Score 0).
    /// </summary>
    public string TotalExpect(ref string level)
    {
        //按照学习程度A量考试，则最终为A*0.9+签到次数*3

        switch (GetSubjectRate())
        {
            case SubjectRate.不及格:
                level = "不及格";
                break;
            case SubjectRate.及格:
                level = "及格";
                break;
            case SubjectRate.中:
                level = "中";
                break;
            case SubjectRate.良:
                level = "良";
                break;
            case SubjectRate.优:
                level = "优";
                break;
        }
        // The centre is mastery*0.9 plus 3 per sign-in, widened by ±5 and clamped to 0–100.
        // Example: mastery 80 with 4 sign-ins gives 72 + 12 = 84, shown as "79~89".
        float lowest = (float)System.Math.Round(ValueBetween(0, 100, MasteryLevel * 0.9f + SignInTimes * 3 - 5), 1);
        float highest = (float)System.Math.Round(ValueBetween(0, 100, MasteryLevel * 0.9f + SignInTimes * 3 + 5), 1);

        return lowest.ToString() + "~" + highest.ToString();
    }

    #endregion
    #region GetStr
    /// <summary>
    /// Joins name:value pairs one per line with no trailing newline. An empty list gives an empty
    /// string.
    /// </summary>
    public string GetSubjectDepentPropertiseStr()
    {
        int count = 0;
        string Propertise = string.Empty;
        foreach (PropertiseAndValue p in DenpentPropertiseList)
        {
            count++;
            if (count == DenpentPropertiseList.Count)
            {

                Propertise += p.propertyName.ToString() + ":" + p.value.ToString() + "";
            }
            else
            {

                Propertise += p.propertyName.ToString() + ":" + p.value.ToString() + '\n';
            }
        }
        return Propertise;
    }
    /// <summary>
    /// Same format as above, but the pairs are joined with two spaces instead of newlines.
    /// </summary>
    public string GetSubjectRewardStr()
    {
        int count = 0;
        string Propertise = string.Empty;
        foreach (PropertiseAndValue p in FinishPropertiseReward)
        {
            count++;
            if (count == FinishPropertiseReward.Count)
            {

                Propertise += p.propertyName.ToString() + ":" + p.value.ToString() + "";
            }
            else
            {

                Propertise += p.propertyName.ToString() + ":" + p.value.ToString() + "  ";
            }
        }
        return Propertise;
    }

    #endregion

    /// <summary>
    /// Bands Score at 90, 80, 70 and 60, each bound inclusive: 79 is 中 and 59 is 不及格.
    /// </summary>
    public SubjectRate GetSubjectRate()
    {
        if (Score >= 90)
        {
            return SubjectRate.优;
        }
        else if (Score >= 80)
        {
            return SubjectRate.良;
        }
        else if (Score >= 70)
        {
            return SubjectRate.中;
        }
        else if (Score >= 60)
        {
            return SubjectRate.及格;
        }
        else
        {
            return SubjectRate.不及格;
        }
    }
}
