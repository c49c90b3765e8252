/*
 * Static helpers that read XML text with XPath. One picks a random child under a nested node. The
 * other loads the item dialogue resource and returns a named node's text.
 */
using System.Xml;

namespace MyTool
{
    /// <summary>
    /// 读取Xml文本
    /// </summary>
    public static class GlobalXmlHandle
    {
        /// <summary>
        /// 在指定节点下随机取一条文本
        /// </summary>
        public static string GetContent(XmlDocument doc, string FirstNodeName, string SecondNodeName)
        {
            XmlNode firstNode = doc.SelectSingleNode("//" + FirstNodeName);
            XmlNode secondNode = firstNode.SelectSingleNode("descendant::" + SecondNodeName);
            XmlNodeList children = secondNode.ChildNodes;
            // Range's int upper bound is exclusive, so index runs from 0 to Count - 1. ChildNodes
            // counts text and comment nodes as well as elements.
            int index = UnityEngine.Random.Range(0, children.Count);
            return children[index].InnerText;
        }

        public static string FindItemInteractiveText(string ItemName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml((UnityEngine.Resources.Load("XmlSetting/ItemDialogue") as UnityEngine.TextAsset).text);
            return doc.SelectSingleNode("//" + ItemName).InnerText;
        }
    }
}
