/// <summary>
/// What a place label stands for; Npc files the options of Nobody labels as Item options.
/// </summary>
public enum NpcLabelType
{
    Character,
    Item,
    Nobody
}
