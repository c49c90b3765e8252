/*
 * Totals the SingleCosmetic items found on the cosmetic object and its children and shows the
 * action cost, charm gain and happiness gain.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectCosmeticDisplay : MonoBehaviour
{
    public Cosmetic cosmetic;

    public Text ActionPointConsum;
    public Text CharmGain;
    public Text HappinessGain;

    /// <summary>
    /// Each item adds 1 happiness, its Effect to charm and its ActionCosum to cost: two items with
    /// Effect 3 and 5 and cost 10 and 20 show charm 8, happiness 2 and cost 30.
    /// </summary>
    public void UpdateDisplay()
    {
        SingleCosmetic[] selectedCosmetics = cosmetic.GetComponentsInChildren<SingleCosmetic>();

        int actionPointConsume = 0;
        int charmGain = 0;
        int happinessGain = 0;

        for (int i = 0; i < selectedCosmetics.Length; i++)
        {
            happinessGain++;
            charmGain += (selectedCosmetics[i].ThisCosmetic.Effect);
            actionPointConsume += (selectedCosmetics[i].ThisCosmetic.ActionCosum);
        }
        CharmGain.text = charmGain.ToString();
        HappinessGain.text = happinessGain.ToString();
        ActionPointConsum.text = actionPointConsume.ToString();
    }
}
