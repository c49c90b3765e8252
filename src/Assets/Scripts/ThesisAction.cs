/// <summary>
/// Three thesis actions, valued 0 to 2 in declaration order.
/// </summary>
public enum ThesisAction
{
    归纳总结,
    收集资料,
    整理分析
}
