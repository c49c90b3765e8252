/// <summary>
/// Two reward timings: Once (0) and EveryDays (1).
/// </summary>
public enum RewardType
{
    Once,
    EveryDays
}
