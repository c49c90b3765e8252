/// <summary>
/// Player properties that an option's condition can test, for example Wisdom.
/// </summary>
public enum PlayerPropertiseName
{
    Charm,
    WillPower,
    Lucky,
    Wisdom,
    Skills,
    CharacterRelationship
}
