/// <summary>
/// Two walking directions: to the left or to the right.
/// </summary>
public enum Direction
{
    ToLeft,
    ToRight
}
