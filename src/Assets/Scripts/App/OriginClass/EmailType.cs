/// <summary>
/// Email kinds; DeleteByDay is the only one.
/// </summary>
public enum EmailType
{
    DeleteByDay
}
