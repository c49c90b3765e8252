/// <summary>
/// Walking state: normal, or at the left end or the right end.
/// </summary>
public enum WalkingStat
{
    Normal,
    ToLeftEnd,
    ToRightEnd
}
