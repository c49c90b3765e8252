/// <summary>
/// The two BlackBroadType values, Academy and TeachingBuilding, numbered 0 and 1.
/// </summary>
public enum BlackBroadType
{
    Academy,
    TeachingBuilding
}
