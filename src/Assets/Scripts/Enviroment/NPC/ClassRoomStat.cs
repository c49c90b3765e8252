/// <summary>
/// Classroom state; Normal is its only value.
/// </summary>
public enum ClassRoomStat
{
    Normal
}
