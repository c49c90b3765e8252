/// <summary>
/// Two course kinds, valued 0 and 1 in declaration order.
/// </summary>
public enum SubjectType
{
    必修课,
    选修课
}
