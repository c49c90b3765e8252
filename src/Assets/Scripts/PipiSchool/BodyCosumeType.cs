/// <summary>
/// Six kinds of body consumption, ranging from physical exercise to none.
/// </summary>
public enum BodyCosumeType
{
    体力运功,
    正常情况,
    脑力运动,
    睡眠,
    进食,
    不消耗
}
