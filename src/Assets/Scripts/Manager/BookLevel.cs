/// <summary>
/// Three book levels, in order 很好, 好, 一般.
/// </summary>
public enum BookLevel
{
    很好,
    好,
    一般
}
