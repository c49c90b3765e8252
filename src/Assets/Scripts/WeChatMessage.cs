/*
 * Wraps one XML chat node, starting with the check flag false and empty content text.
 */
using System.Xml;

public class WeChatMessage
{
    public XmlNode ChattingXmlText;

    public bool ChatMessageIsCheck;

    public string ChatMessageContent;

    public WeChatMessage(XmlNode xmlNode)
    {
        this.ChattingXmlText = xmlNode;
        this.ChatMessageIsCheck = false;
        this.ChatMessageContent = string.Empty;
    }
}
