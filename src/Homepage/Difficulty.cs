/// <summary>
/// Enum with no members; its values come only from casts or the default 0.
/// </summary>
public enum Difficulty
{
}
