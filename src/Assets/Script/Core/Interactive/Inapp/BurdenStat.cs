/// <summary>
/// Three burden levels, ordered from light to very heavy, with values 0 to 2.
/// </summary>
public enum BurdenStat
{
    轻松,
    中等,
    很重
}
