/// <summary>
/// Two lesson conditions: NoCondition (0) and OneSkill (1).
/// </summary>
public enum LessonCondition
{
    NoCondition,
    OneSkill
}
