/// <summary>
/// Two event modes: Random (0) and Day (1).
/// </summary>
public enum EventMode
{
    Random,
    Day
}
