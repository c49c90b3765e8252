/// <summary>
/// Five grade names, valued 0 to 4 in declaration order.
/// </summary>
public enum SubjectRate
{
    不及格,
    及格,
    中,
    良,
    优
}
