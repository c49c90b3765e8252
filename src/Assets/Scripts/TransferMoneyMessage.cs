/*
 * Builds a money-transfer message. It loads the sender's portrait from a Resources folder chosen
 * by the current character's world, shows the amount received, and resizes the container to fit
 * the background.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransferMoneyMessage : MonoBehaviour
{
    public Image Portrait;
    public Image transferMoneyBackgroud;
    public Text money;
    public GameObject go;
    public float Top;
    public float Bottom;

    public void SetThis(int value, string characterName)
    {
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            // Pipi's portraits sit directly in the Portrait folder; Taldaria and Feifei each have
            // their own subfolder.
            Portrait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/"+characterName);
        }
        else
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
            {
                Portrait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/Taldaria/" + characterName);
            }
            else
            {
                if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
                {
                    Portrait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/Feifei/" + characterName);
                }
            }
        }

        money.text = "已收钱" + value;
        var height = transferMoneyBackgroud.GetComponent<RectTransform>().sizeDelta.y;

        // The width is kept and the height becomes the background height plus Top and Bottom
        // padding; for example, 80 + 10 + 12 = 102.
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(go.GetComponent<RectTransform>().sizeDelta.x,
            height + Top + Bottom);
    }
}
