/// <summary>
/// The kind of a dialogue: everyday (日常) or confession (表白).
/// </summary>
public enum DialogueType
{
    日常,
    表白
}
