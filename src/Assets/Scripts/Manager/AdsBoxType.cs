/// <summary>
/// The three ad box kinds that AdsBox switches on.
/// </summary>
public enum AdsBoxType
{
    行动力,
    心情,
    健康
}
