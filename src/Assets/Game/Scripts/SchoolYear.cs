/// <summary>
/// The four school years, numbered from 1, so their values run from 1 to 4.
/// </summary>
public enum SchoolYear
{
    第一学年 = 1,
    第二学年,
    第三学年,
    第四学年
}
