/// <summary>
/// Four office dialogue kinds, valued 0 to 3 in declaration order.
/// </summary>
public enum OfficeDialogueType
{
    打招呼,
    日常,
    紧急事件,
    祝贺升职
}
