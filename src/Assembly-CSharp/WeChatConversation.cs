using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Text.RegularExpressions;

public class WeChatConversation : MonoBehaviour , IWeChatUpdate
{
    public WeChatMessage weChatMessage;
    public Image MessageIsNotCheckedImage;
    public Image Portrait;
    public Text CharacterName;
    public Text Sketch;
    public Button btn;

    public void SetConversation(WeChatMessage weChatMessage)
    {
        this.weChatMessage = weChatMessage;
        if (weChatMessage.ChatMessageIsCheck)
        {
            MessageIsNotCheckedImage.gameObject.SetActive(false);
        }
        else
        {
            MessageIsNotCheckedImage.gameObject.SetActive(true);
        }

        string CharName = ((XmlElement)weChatMessage.ChattingXmlText).GetAttribute("CharacterName");
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            Portrait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/" + CharName);
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            Portrait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/Taldaria/" + CharName);
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            Portrait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/Feifei/" + CharName);
        }
        CharacterName.text = CharName;
        string Content = weChatMessage.ChattingXmlText.SelectSingleNode("Content").InnerText;
        string[] Dialogue = Regex.Split(Content, "；");
        if (Dialogue[0].Length < 6)
        {
            Sketch.text = Dialogue[0];
        }
        else
        {
            Sketch.text = Dialogue[0].Substring(0, 4) + "。。。";
        }
        
    }

    public void UpdateChild()
    {
        if (weChatMessage.ChatMessageIsCheck)
        {
            MessageIsNotCheckedImage.gameObject.SetActive(false);
        }
        else
        {
            MessageIsNotCheckedImage.gameObject.SetActive(true);
        }
        btn.interactable = true;
    }



}
