/// <summary>
/// Eight reward kinds, valued 0 to 7 in declaration order.
/// </summary>
public enum WorkRewardType
{
    人脉,
    贡献值,
    心情,
    健康,
    现金,
    想象力,
    记忆力,
    智商
}
