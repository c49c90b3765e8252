/// <summary>
/// Says where the key exchange panel is opened: in the game or in the menu.
/// </summary>
public enum ExchangeStuation
{
    InGame,
    InMenu
}
