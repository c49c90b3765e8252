/// <summary>
/// The three heroes; each world belongs to one of them, as in WhosWorld.
/// </summary>
public enum MainCharacterName
{
    Pipi,
    Taldaria,
    Feifei
}
