/// <summary>
/// Two members, 前30 as 0 and 无排名 as 1.
/// </summary>
public enum 年级排名
{
    前30,
    无排名
}
