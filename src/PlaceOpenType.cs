/// <summary>
/// One member, Always, with value 0.
/// </summary>
public enum PlaceOpenType
{
    Always
}
