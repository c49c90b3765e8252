/*
 * Holds one cosmetic's data and shows its sprite, loaded from Resources under "Feifei/Cosmetics/"
 * plus the cosmetic's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleCosmetic : MonoBehaviour
{
    private Image Img;

    private Button Btn;

    [HideInInspector]
    public CosmeticClass ThisCosmetic;

    public void SetCosmetic(CosmeticClass cosmeticClass)
    {
        ThisCosmetic = cosmeticClass;
        // The Image is fetched here, so no sprite is set until SetCosmetic is called.
        Img = GetComponent<Image>();
        Img.sprite = Resources.Load<Sprite>("Feifei/Cosmetics/" + cosmeticClass.cosmeticName);
    }
}
