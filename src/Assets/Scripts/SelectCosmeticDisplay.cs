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

        int actionPointConsume = 0;
        int charmGain = 0;
        int happinessGain = 0;

        for (int i = 0; i < cos.Length; i++)
        {
            happinessGain++;
            charmGain += (cos[i].ThisCosmetic.Effect);
            actionPointConsume += (cos[i].ThisCosmetic.ActionCosum);
        }
        CharmGain.text = charmGain.ToString();
        HappinessGain.text = happinessGain.ToString();
        ActionPointConsum.text = actionPointConsume.ToString();
    }
}
