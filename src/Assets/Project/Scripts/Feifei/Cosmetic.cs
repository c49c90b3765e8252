/*
 * CosmeticClass holds one cosmetic's data, and Cosmetic manages a horizontal list of
 * SingleCosmetic items under Content: adding one per CosmeticClass, removing by matching object,
 * clearing, and moving an item between two lists while relaying out both.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CosmeticClass
{
    public string cosmeticName;
    public bool IsOwned;
    public CosmeticType cosmeticType;
    public int level;
    public string WhenSelectWords;
    public int Effect;
    public int ActionCosum;

    public CosmeticClass(string Name, CosmeticType type, int level, string WhenSelectWords, int effct, int actionConsum)
    {
        this.cosmeticName = Name;
        this.cosmeticType = type;
        this.level = level;
        this.WhenSelectWords = WhenSelectWords;
        this.Effect = effct;
        this.ActionCosum = actionConsum;
    }

    /// <summary>
    /// Marks the cosmetic owned; calling it again changes nothing.
    /// </summary>
    public void GetThis()
    {
        if (!IsOwned)
        {
            IsOwned = true;
        }
    }
}

public class Cosmetic : MonoBehaviour
{
    public Text DontHasThis;
    public Transform Content;
    private HorizontalLayoutGroup group;
    public SingleCosmetic SingleCosmeticPrefabs;

    private void Awake()
    {
        group = Content.GetComponent<HorizontalLayoutGroup>();
    }
    
    public void InstantiateCosmetic(CosmeticClass cosmeticClass)
    {
        var singleCosmetic = Instantiate(SingleCosmeticPrefabs, Content);
        singleCosmetic.SetCosmetic(cosmeticClass);
    }

    public void RemoveCosmetic(CosmeticClass cosmeticClass)
    {
        // Walking backwards keeps the indexes valid while children are destroyed.
        for(int i = Content.childCount - 1; i >= 0; i--)
        {
            // Matches by reference, so every item bound to this same CosmeticClass object is
            // removed, while a distinct object with equal fields is kept.
            if(Content.GetChild(i).GetComponent<SingleCosmetic>().ThisCosmetic == cosmeticClass)
            {
                DestroyImmediate(Content.GetChild(i).gameObject);
            }
        }
    }

    public void ClearContent()
    {
        for(int i = Content.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(Content.GetChild(i).gameObject);
        }
    }

    public static void TransferSingleCosmetic(SingleCosmetic singleCosmetic , Cosmetic To)
    {
        // The source list is read before reparenting, since afterwards the item's parent Cosmetic
        // is the target.
        Cosmetic From = singleCosmetic.GetComponentInParent<Cosmetic>();

        singleCosmetic.transform.SetParent(To.Content);
        To.group.SetLayoutHorizontal();
        From.group.SetLayoutHorizontal();
    }
}
