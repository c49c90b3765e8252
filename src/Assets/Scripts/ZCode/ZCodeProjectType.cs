/// <summary>
/// Four project kinds; Zcode.NewProject passes one through to InteractiveManager.
/// </summary>
public enum ZCodeProjectType
{
    应用,
    插件,
    游戏,
    脚本
}
