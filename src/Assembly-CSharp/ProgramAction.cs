/// <summary>
/// Two program actions: 设计 and 编程.
/// </summary>
public enum ProgramAction
{
    设计,
    编程
}
