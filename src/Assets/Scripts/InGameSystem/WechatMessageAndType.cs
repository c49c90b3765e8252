/*
 * Pairs an XML message node with a dialogue type and send-once flag, caching its Content child's
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml;
using UnityEngine.Events;




[Serializable]
public class WechatMessageAndType
{

    public XmlNode message;
    public string FirstSentece;
    public DialogueType dialogueType;
    public bool IsOnlySendOnce;

    public WechatMessageAndType(XmlNode MessageNode, DialogueType dialogueType, bool IsOnlySendOnce)
    {
        this.message = MessageNode;
        this.dialogueType = dialogueType;
        this.IsOnlySendOnce = IsOnlySendOnce;
        // Without a Content child, SelectSingleNode returns null and this line throws.
        FirstSentece = MessageNode.SelectSingleNode("./Content").InnerText;
    }

}
