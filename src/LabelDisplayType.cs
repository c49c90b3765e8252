/// <summary>
/// Five display modes, Always through Year, valued 0 to 4.
/// </summary>
public enum LabelDisplayType
{
    Always,
    Random,
    Event,
    Character,
    Year
}
