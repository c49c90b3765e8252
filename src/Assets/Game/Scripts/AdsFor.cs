/// <summary>
/// Says which reward an ad is for: goods or action points.
/// </summary>
public enum AdsFor
{
    Goods,
    ActionPoint
}
