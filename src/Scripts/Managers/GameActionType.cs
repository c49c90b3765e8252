/// <summary>
/// One action type, Normal, with value 0.
/// </summary>
public enum GameActionType
{
    Normal
}
