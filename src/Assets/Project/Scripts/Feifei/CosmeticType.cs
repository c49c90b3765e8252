/// <summary>
/// The four kinds of cosmetic, with values 0 to 3 in order.
/// </summary>
public enum CosmeticType
{
    口红,
    眼霜,
    面膜,
    香水
}
