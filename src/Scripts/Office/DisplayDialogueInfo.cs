/*
 * Serializable record that pairs a speaker's name and a dialogue type with the XML node holding
 * that dialogue.
 */
using System.Xml;


[System.Serializable]
public class DisplayDialogueInfo
{
    public string charaterName;
    public OfficeDialogueType type;
    public XmlNode node;
    public DisplayDialogueInfo(string charaterName,OfficeDialogueType officeDialogueType,XmlNode node)
    {
        this.charaterName = charaterName;
        this.type = officeDialogueType;
        this.node = node;
    }

}
