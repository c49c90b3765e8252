/// <summary>
/// Holds one parsed dialogue entry: its XML node, its type, its name, and whether GetWeChatMessage
/// should record the name so the entry is sent only once.
/// </summary>
public class OfficeDialogueContent
{
    public System.Xml.XmlNode Content;
    public string DialogueName;
    public OfficeDialogueType dialogueType;
    public bool IsOnlySendOnce;

    public OfficeDialogueContent( System.Xml.XmlNode MessageNode,OfficeDialogueType dialogueType, string DialogueName,bool IsOnlySendOnce)
    {
        Content = MessageNode;
        this.dialogueType = dialogueType;
        this.IsOnlySendOnce = IsOnlySendOnce;
        this.DialogueName = DialogueName;
    }
}
