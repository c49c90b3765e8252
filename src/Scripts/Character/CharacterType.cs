/// <summary>
/// Two character kinds, 家人 as 0 and 同学 as 1.
/// </summary>
public enum CharacterType
{
    家人,
    同学
}
