/*
 * Fills one chat bubble: loads the speaker's portrait from a Resources folder chosen by the
 * current world's main character, sets the text, forces the text to resize, sizes the background
 * to the text height, and makes the row as tall as the taller of text and portrait plus the Top
 * and Bottom margins.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeChatSingelMessage : MonoBehaviour
{
    public Image Portrait;

    public Image contentBackgroud;

    public Text content;

    public GameObject go;

    public float Top;
    public float Bottom;

    public void SetThis(string Content, string characterName)
    {
        // In any other world the portrait keeps the sprite it already had.
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            Portrait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/" + characterName);
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            Portrait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/Taldaria/" + characterName);
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            Portrait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/Feifei/" + characterName);
        }
        content.text = Content;

        // Forcing layout here lets the sizeDelta read below reflect the new text in this frame.
        content.GetComponent<ContentSizeFitter>().SetLayoutVertical();

        float height = content.GetComponent<RectTransform>().sizeDelta.y;
        float portraitHeight = Portrait.GetComponent<RectTransform>().sizeDelta.y;

        contentBackgroud.GetComponent<RectTransform>().sizeDelta = new Vector2(contentBackgroud.GetComponent<RectTransform>().sizeDelta.x,height);

        // Text 80 high, portrait 60, Top 10 and Bottom 10 give a 100-high row; text 40 high gives
        // 80.
        if (height > portraitHeight)
        {
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(go.GetComponent<RectTransform>().sizeDelta.x, height+Top+Bottom);
        }
        else
        {
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(go.GetComponent<RectTransform>().sizeDelta.x, portraitHeight+Top+Bottom);

        }
    }
}
