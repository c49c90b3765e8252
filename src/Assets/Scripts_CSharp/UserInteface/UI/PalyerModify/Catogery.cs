/// <summary>
/// Enum with one member and no explicit values, so that member equals 0.
/// </summary>
public enum Catogery
{
    交通工具
}
