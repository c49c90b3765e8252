/// <summary>
/// Names which of two distribution packages a build is made for.
/// </summary>
public enum PackageFor
{
    ForKuaibao,
    For4399
}
