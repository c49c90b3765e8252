/// <summary>
/// 无 is 0; the other member is explicitly set to 500.
/// </summary>
public enum Scholarship
{
    无,
    企业家协会特等奖学金 = 500
}
