/// <summary>
/// Six relationship stages from Stranger to BlackList, valued 0 to 5.
/// </summary>
public enum Relationship
{
    Stranger,
    Friend,
    GoodFriend,
    BestFriend,
    Lover,
    BlackList
}
