/*
 * Holds one exam's average score and the scholarship and grade ranking it earns.
 * DetermineScholarship resets both to none, then applies the reward rule and changes the player's
 * happiness and money through Player.Instance.
 */
using UnityEngine;
[System.Serializable]
public struct ExamResult
{
    public SchoolYear schoolYear;
    public int AverageScore;
    public Scholarship scholarship;
    public 年级排名 GradeRanking;
    public bool IsGetSholarsip;

    public ExamResult(int averageScore, SchoolYear schoolYear)
    {
        this.schoolYear = schoolYear;
        AverageScore = averageScore;
        scholarship = Scholarship.企业家协会特等奖学金;
        GradeRanking = 年级排名.前30;
        IsGetSholarsip = false;
    }

    /// <summary>
    /// 判定奖学金和年级排名
    /// </summary>
    public void DetermineScholarship()
    {
        GradeRanking = 年级排名.无排名;
        scholarship = Scholarship.无;

        // The threshold is strict. A score of 91 earns the scholarship, a top-30 ranking, 30
        // happiness and 500 money, while exactly 90 only gives 15 happiness.
        if (AverageScore > 90)
        {
            IsGetSholarsip = true;
            scholarship = Scholarship.企业家协会特等奖学金;
            GradeRanking = 年级排名.前30;
            Player.Instance.playerPropertise.HappinessRecover(30f);//获得奖学金，开心值恢复30
            Player.Instance.GainMoney(500);//钱+500
        }
        else
        {
            Player.Instance.playerPropertise.HappinessRecover(15f);//没有拿到，开心值恢复15
        }
    }
}
