/*
 * Loads one character's XML text resource and answers text lookups from it: greeting and talking
 * text by relationship through GlobalXmlHandle, a random child of ImBusy or of a named Option, or
 * an Option child picked by attribute. The document is not serialized, so after deserialization
 * the Doc property reloads it on first use.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

namespace MyTool
{
    /// <summary>
    /// 读取人物对话文本
    /// </summary>
    [Serializable]
    public class XmlHandle
    {
        private string characterName;

        [NonSerialized]
        private XmlDocument doc;

        public XmlHandle(string characterName)
        {
            this.characterName = characterName;
            LoadXml();
        }

        //读档后文档为空，重新加载
        private XmlDocument Doc
        {
            get
            {
                if (doc == null)
                {
                    LoadXml();
                }
                return doc;
            }
        }

        private void LoadXml()
        {
            doc = new XmlDocument();
            TextAsset xmlText = Resources.Load<TextAsset>("XmlSetting/Character/" + characterName);
            // With no resource, doc stays an empty document rather than null, so Doc does not try
            // to load it again.
            if (xmlText != null)
            {
                doc.Load(XmlReader.Create(new StringReader(xmlText.text)));
            }
        }

        public string FindGreetingText(string relationship)
        {
            return GlobalXmlHandle.GetContent(Doc, "Greeting", relationship);
        }

        public string FindImBusyText()
        {
            return GetRandomChild(Doc.SelectSingleNode("//ImBusy"));
        }

        public string GetTalkingText(string relationship)
        {
            return GlobalXmlHandle.GetContent(Doc, "Talking", relationship);
        }

        public string GetOptionContent(string optionName)
        {
            return GetRandomChild(Doc.SelectSingleNode("//Option[@Name='" + optionName + "']"));
        }

        public string GetOptionContent(string optionName, string attrName, string attrValue)
        {
            // Picks the named Option's first child whose attribute attrName equals attrValue, and
            // returns that child's text.
            return Doc.SelectSingleNode("//Option[@Name='" + optionName + "']/*[@" + attrName + "='" + attrValue + "']").InnerText;
        }

        private string GetRandomChild(XmlNode node)
        {
            XmlNodeList children = node.ChildNodes;
            // Random.Range with ints excludes the upper bound, so the index runs from 0 to Count -
            // 1.
            return children[UnityEngine.Random.Range(0, children.Count)].InnerText;
        }
    }
}
