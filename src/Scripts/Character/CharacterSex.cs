/// <summary>
/// Two sex values, 男 as 0 and 女 as 1.
/// </summary>
public enum CharacterSex
{
    男,
    女
}
