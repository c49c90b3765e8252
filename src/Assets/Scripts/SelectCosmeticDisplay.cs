using UnityEngine;
using UnityEngine.UI;

public class SelectCosmeticDisplay : MonoBehaviour
{
    public Cosmetic cosmetic;

    public Text ActionPointConsum;
    public Text CharmGain;
    public Text HappinessGain;

    public void UpdateDisplay()
    {
        SingleCosmetic[] cos = cosmetic.GetComponentsInChildren<SingleCosmetic>();

        int r = 0;
        int c = 0;
        int n = 0;

        for (int i = 0; i < cos.Length; i++)
        {
            n++;
            c += (cos[i].ThisCosmetic.Effect);
            r += (cos[i].ThisCosmetic.ActionCosum);
        }
        CharmGain.text = c.ToString();
        HappinessGain.text = n.ToString();
        ActionPointConsum.text = r.ToString();
    }
}
