/// <summary>
/// Zcode.ShowProject treats Pulishment as published and Unpulishment as not.
/// </summary>
public enum ZCodeProjectStat
{
    Unpulishment,
    Pulishment
}
