/// <summary>
/// Six student union ranks, valued 0 to 5 in declaration order.
/// </summary>
public enum StudentUnionClass
{
    普通部员,
    干事,
    副部长,
    部长,
    副会长,
    会长
}
