/// <summary>
/// One color, Red; MessageManager shows any other value in white.
/// </summary>
public enum MessageColor
{
    Red
}
