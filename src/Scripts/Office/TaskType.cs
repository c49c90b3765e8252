/// <summary>
/// Three task kinds, Random, Character and Fix, valued 0 to 2.
/// </summary>
public enum TaskType
{
    Random,
    Character,
    Fix
}
