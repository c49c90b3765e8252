/// <summary>
/// The five kinds a new project can be, with values 0 to 4.
/// </summary>
public enum NewProjectType
{
    练习编程,
    编写脚本,
    编写插件,
    应用程式,
    游戏软件
}
