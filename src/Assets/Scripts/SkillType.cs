/// <summary>
/// A single skill member, so its only value is 0.
/// </summary>
public enum SkillType
{
    编程
}
